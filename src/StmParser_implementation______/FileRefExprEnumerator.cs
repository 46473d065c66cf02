/*
 * Flattens the references of file-reference statements into one sequence: it walks rl.stms and,
 * for each statement that implements IFileRefStm, yields every item of its GetRefs() in order,
 * skipping other statements. The class serves as both the enumerable and its enumerator, and
 * MoveNext keeps its position in fields between calls.
 */
namespace StmParser_implementation______;

using System.Collections.Generic;
using System.Collections;
using ExprParser;
using StmParser;

public
partial class FileRefExprEnumerator : IEnumerable<OptExprBase>, IEnumerator<OptExprBase>
{
    public
    void InitializeState()
    {
    }
    
    public
    FileRefExprEnumerator() {
        InitializeState();
    }
    
    /// <summary>
    /// Does nothing, so a used instance cannot rewind; repeat enumeration works through
    /// GetEnumerator handing out a fresh instance.
    /// </summary>
    public
    void Reset()
    {
    }
    
    public
    bool MoveNext()
    {
        IFileRefStm f =default;
        bool rv = new bool();
        // The counter stays 0 until the first yield. So when nothing has been yielded yet, each
        // call restarts from the statement list, and after a yield later calls resume.
        if (rm == 0)
        {
            rc = rl.stms;
            rd = rc.GetEnumerator();
            rg = false;
        }
        while (true)
        {
            if (rg)
            {
                // Returns on the first element it finds, so this loop acts like an if that drains
                // the current statement's references one per call.
                while (rj.MoveNext())
                {
                    rk = rj.Current;
                    rn = rk;
                    rm = 1;
                    rv = true;
                    return rv;
                }
            }
            // When the statements run out, rv is still false.
            if (!rd.MoveNext())
                return rv;
            re = rd.Current;
            rg = false;
            if (re is IFileRefStm stm)
            {
                rg = true;
                f = stm;
            }
            if (rg)
            {
                rh = f.GetRefs();
                ri = rh;
                rj = ri.GetEnumerator();
            }
        }
    }
    
    object System.Collections.IEnumerator.Current
    {
        get
        {
            object Result =default;
            Result = rn;
            return Result;
        }
    }
    
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        FileRefExprEnumerator Result =default;
        // Reuses this object only before anything has been yielded. After that, a new instance
        // sharing rl starts over from the first statement.
        if (rm == 0)
        {
            Result = this;
        }
        else
        {
            Result = new FileRefExprEnumerator();
            Result.rl = rl;
        }
        return Result;
    }
    
    public
    OptExprBase Current
    {
        get
        {
            OptExprBase Result =default;
            Result = rn;
            return Result;
        }
    }
    
    public
    IEnumerator<OptExprBase> GetEnumerator()
    {
        FileRefExprEnumerator Result =default;
        if (rm == 0)
        {
            Result = this;
        }
        else
        {
            Result = new FileRefExprEnumerator();
            Result.rl = rl;
        }
        return Result;
    }
    public
    void Dispose()
    {
    }
    static FileRefExprEnumerator()
    {
    }
}
