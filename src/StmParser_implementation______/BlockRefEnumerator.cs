/*
 * Flattens a block's statements into one sequence of block references by walking source.stms,
 * skipping entries that are not IFileRefStm, and yielding each reference from every remaining
 * statement's GetRefs in order. The class serves as both the sequence and its own enumerator.
 */
namespace StmParser_implementation______;

using System.Collections.Generic;
using StmParser;

public partial class BlockRefEnumerator :
System.Collections.Generic.IEnumerable<StmBlockRef>,
System.Collections.IEnumerable,
System.Collections.Generic.IEnumerator<StmBlockRef>,
System.IDisposable,
System.Collections.IEnumerator
{
    /// <summary>
    /// Zero until the first reference is yielded, then one; MoveNext uses it to tell a fresh start
    /// from a resume.
    /// </summary>
    private int state;
    private System.Collections.IEnumerator stmEnumerator;
    private IEnumerator<StmBlockRef> refEnumerator;
    private StmBlockRef current;
    /// <summary>
    /// Must be assigned before the first MoveNext, which reads its stms once to start the walk.
    /// </summary>
    internal StmBlock source;

    public void Initialize() { }

    public BlockRefEnumerator()
    {
        Initialize();
    }

    public void Reset() { }

    public bool MoveNext()
    {
        bool resume = state != 0;
        if (!resume)
        {
            stmEnumerator = ((System.Collections.IEnumerable)source.stms).GetEnumerator();
        }
        while (true)
        {
            if (!resume)
            {
                if (!stmEnumerator.MoveNext()) return false;
                var fileRefStm = stmEnumerator.Current as IFileRefStm;
                if (fileRefStm == null) continue;
                IEnumerable<StmBlockRef> refs = fileRefStm.GetRefs();
                refEnumerator = refs.GetEnumerator();
            }
            // Clearing resume after the first pass makes later passes fetch the next statement
            // instead of reusing the old inner enumerator.
            resume = false;
            // A statement with no refs fails here and the loop moves on, so stms [A(r1,r2), x,
            // B()] yields r1 then r2.
            if (refEnumerator.MoveNext())
            {
                current = refEnumerator.Current;
                state = 1;
                return true;
            }
        }
    }

    object System.Collections.IEnumerator.Current => current;

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public StmBlockRef Current => current;

    public System.Collections.Generic.IEnumerator<StmBlockRef> GetEnumerator()
    {
        // Only an unstarted instance returns itself; after a yield, a copy sharing source starts its
        // own walk, so enumerating again never continues a used one.
        if (state == 0) return this;
        var copy = new BlockRefEnumerator();
        copy.source = source;
        return copy;
    }

    public void Dispose() { }
}
