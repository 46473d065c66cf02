using System;
using System.Collections;
using System.Collections.Generic;
using PABCSystem_implementation______;
using StmParser;

namespace StmParser_implementation______ {
  public partial class FileRefEnumerator : IEnumerable<StmBlockRef>, IEnumerable, IEnumerator<StmBlockRef>, IDisposable, IEnumerator {
    internal StmBlock adh;
    private int adi;
    private List<StmBase> acx;
    private List<StmBase>.Enumerator acy;
    private StmBase acz;
    private IFileRefStm ada;
    private bool adb;
    private IEnumerable<StmBlockRef> adc;
    private IEnumerable<StmBlockRef> ade;
    private IEnumerator<StmBlockRef> adf;
    private StmBlockRef adg;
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
        acx = adh.stms;
        acy = acx.GetEnumerator();
      }
      while (resuming || acy.MoveNext()) {
        if (!resuming) {
          acz = acy.Current;
          adb = false;
          if (PABCSystem.PABCSystem.__TypeCheckAndAssignForIsMatch<IFileRefStm>(acz as object, ref ada)) {
            adb = true;
            PABCSystem_implementation______.PABCSystem_implementation______.Deconstruct<IFileRefStm>(ada, ref k);
          }
          // Statements not referring to files are skipped.
          if (!adb) continue;
          adc = k.GetRefs();
          ade = adc;
          adf = ade.GetEnumerator();
        }
        resuming = false;
        if (adf.MoveNext()) {
          adg = adf.Current;
          adj = adg;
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
