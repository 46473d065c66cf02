using StmParser;

namespace StmParser_implementation______ { 
  public partial class StmBlockRefEnumerator : System.Collections.Generic.IEnumerable<StmBlockRef>,System.Collections.IEnumerable,System.Collections.Generic.IEnumerator<StmBlockRef>,System.IDisposable,System.Collections.IEnumerator {
    public void Initialize()
    {
      
    }
    
    public StmBlockRefEnumerator()
    {
      this.Initialize();
    }
    
    public void Reset()
    {
    }
    
    public bool MoveNext()
    {
      StmParser.IFileRefStm b = default(StmParser.IFileRefStm);
      bool a = false;
      // A nonzero acx means an earlier call already yielded, so the current statement's refs (acu)
      // are resumed instead of restarting the outer walk.
      bool resume = acx != 0;
      if (!resume)
      {
        acn = acw.stms;
        aco = acn.GetEnumerator();
      }
      while (true)
      {
        if (!resume)
        {
          if (!aco.MoveNext())
            break;
          acp = aco.Current;
          acr = false;
          if (PABCSystem.PABCSystem.__TypeCheckAndAssignForIsMatch<StmParser.IFileRefStm>(acp, ref acq))
          {
            acr = true;
            PABCSystem_implementation______.PABCSystem_implementation______.Deconstruct<StmParser.IFileRefStm>(acq, ref b);
          }
          // Statements that are not IFileRefStm contribute nothing.
          if (!acr)
            continue;
          acs = b.GetRefs();
          act = acs;
          acu = act.GetEnumerator();
        }
        resume = false;
        // When this statement's refs run out, the loop moves on to the next statement.
        if (acu.MoveNext())
        {
          acv = acu.Current;
          acy = acv;
          acx = 1;
          a = true;
          break;
        }
      }
      return a;
    }
    
    object System.Collections.IEnumerator.Current
    {
      get { return acy; }
    }
    
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    
    public StmParser.StmBlockRef Current
    {
      get { return acy; }
    }
    
    public System.Collections.Generic.IEnumerator<StmParser.StmBlockRef> GetEnumerator()
    {
      StmBlockRefEnumerator result;
      // Before any value has been yielded this object is its own cursor; afterwards, a new one
      // over the same acw is returned.
      if (acx == 0)
      {
        return this;
      }
      else
      {
        result = new StmBlockRefEnumerator();
        result.acw = acw;
        return result;
      }
    }
    
    public void Dispose()
    {
    }
  }
}
