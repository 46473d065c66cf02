using System;
using System.Collections;
using System.Collections.Generic;
using StmParser;

namespace StmParser_implementation______ {
  public partial class FileRefEnumerator : IEnumerable<StmBlockRef>, IEnumerable, IEnumerator<StmBlockRef>, IDisposable, IEnumerator {
    internal StmBlock source;
    private int state;
    private List<StmBase>.Enumerator statementEnumerator;
    private StmBase statement;
    private bool isFileRefStm;
    private IEnumerator<StmBlockRef> refEnumerator;
    private StmBlockRef current;
    public void Initialize() {
    }
    public FileRefEnumerator() {
      this.Initialize();
    }
    public void Reset() {
    }
    public bool MoveNext() {
      IFileRefStm fileRefStm = default(IFileRefStm);
      // Nonzero state means a reference was already returned, so resume in the current statement's
      // references rather than taking the next statement.
      bool resuming = state != 0;
      if (!resuming) {
        statementEnumerator = source.stms.GetEnumerator();
      }
      while (resuming || statementEnumerator.MoveNext()) {
        if (!resuming) {
          statement = statementEnumerator.Current;
          isFileRefStm = false;
          if (statement is IFileRefStm stm) {
            isFileRefStm = true;
            fileRefStm = stm;
          }
          // Statements not referring to files are skipped.
          if (!isFileRefStm) continue;
          refEnumerator = fileRefStm.GetRefs().GetEnumerator();
        }
        resuming = false;
        if (refEnumerator.MoveNext()) {
          current = refEnumerator.Current;
          state = 1;
          return true;
        }
      }
      return false;
    }
    object IEnumerator.Current {
      get { return current; }
    }
    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
    public StmBlockRef Current {
      get { return current; }
    }
    public IEnumerator<StmBlockRef> GetEnumerator() {
      FileRefEnumerator copy;
      // Only an unstarted enumerator returns itself; otherwise a fresh one over the same source is
      // built, so every loop starts from the first statement.
      if (state == 0) return this;
      copy = new FileRefEnumerator();
      copy.source = source;
      return copy;
    }
    public void Dispose() {
    }
  }
}
