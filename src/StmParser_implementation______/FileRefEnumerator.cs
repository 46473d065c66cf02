using System;
using System.Collections;
using System.Collections.Generic;
using StmParser;

namespace StmParser_implementation______ {
  public partial class FileRefEnumerator : IEnumerable<StmBlockRef>, IEnumerable, IEnumerator<StmBlockRef>, IDisposable, IEnumerator {
    internal StmBlock adh;
    private int adi;
    private List<StmBase>.Enumerator acy;
    private StmBase acz;
    private bool adb;
    private IEnumerator<StmBlockRef> adf;
    private StmBlockRef adj;
    public void Initialize() {
    }
    public FileRefEnumerator() {
      this.Initialize();
    }
    public void Reset() {
    }
    public bool MoveNext() {
      IFileRefStm k = default(IFileRefStm);
      // Nonzero adi means a reference was already returned, so resume in the current statement's
      // references rather than taking the next statement.
      bool resuming = adi != 0;
      if (!resuming) {
        acy = adh.stms.GetEnumerator();
      }
      while (resuming || acy.MoveNext()) {
        if (!resuming) {
          acz = acy.Current;
          adb = false;
          if (acz is IFileRefStm stm) {
            adb = true;
            k = stm;
          }
          // Statements not referring to files are skipped.
          if (!adb) continue;
          adf = k.GetRefs().GetEnumerator();
        }
        resuming = false;
        if (adf.MoveNext()) {
          adj = adf.Current;
          adi = 1;
          return true;
        }
      }
      return false;
    }
    object IEnumerator.Current {
      get { return adj; }
    }
    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
    public StmBlockRef Current {
      get { return adj; }
    }
    public IEnumerator<StmBlockRef> GetEnumerator() {
      FileRefEnumerator g;
      // Only an unstarted enumerator returns itself; otherwise a fresh one over the same adh is
      // built, so every loop starts from the first statement.
      if (adi == 0) return this;
      g = new FileRefEnumerator();
      g.adh = adh;
      return g;
    }
    public void Dispose() {
    }
  }
}
