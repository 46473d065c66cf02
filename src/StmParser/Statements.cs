/*
 * Turns script lines into statements and decides, in two optimize passes, whether each one stays.
 * StmBase keeps every statement by default, and ExprStm overrides both passes to keep itself only
 * for listed names. Directive and operator lines go through their FromString methods, which accept
 * only "!fref" and "call" and otherwise throw ScriptDecodeException. CallStm reports its target
 * block through IFileRefStm, which StmBlock.GetBlockRefs draws on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using StmParser_implementation______;

namespace StmParser
{
    public abstract class StmBase
    {
        /// <summary>
        /// Returns the statement that stays, or null when it is dropped; by default the statement itself.
        /// </summary>
        public virtual StmBase Optimize(HashSet<string> namesToKeep, HashSet<string> symbolsToKeep)
        {
            return this;
        }

        /// <summary>
        /// The final pass also gets outputNames, and by default the statement stays here too.
        /// </summary>
        public virtual StmBase FinalOptimize(HashSet<string> namesToKeep, HashSet<string> symbolsToKeep, HashSet<string> outputNames)
        {
            return this;
        }
    }

    public class StmBlock
    {
        public List<StmBase> stms = new List<StmBase>();

        /// <summary>
        /// The block references of the block's file-referring statements, in list order.
        /// </summary>
        public IEnumerable<StmBlockRef> GetBlockRefs()
        {
            // Each call builds a fresh enumerator bound to this block.
            var r = new StmBlockRefEnumerator();
            r.source = this;
            return r;
        }
    }

    /// <summary>
    /// The name of the block that a statement refers to.
    /// </summary>
    public class StmBlockRef
    {
        public string name;

        public StmBlockRef(string name)
        {
            this.name = name;
        }
    }

    public interface IFileRefStm
    {
        IEnumerable<StmBlockRef> GetRefs();
    }

    public class ScriptDecodeException : Exception
    {
        public ScriptDecodeException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// "name=expression"
    /// </summary>
    public class ExprStm : StmBase
    {
        public string name;
        public string expr;

        public ExprStm(string line)
        {
            // Splits at the first '=' with no trimming: "a=b=c" gives name "a" and expr "b=c", and
            // "x = 1" gives "x " and " 1". A line without '=' makes Substring throw.
            int i = line.IndexOf('=');
            name = line.Substring(0, i);
            expr = line.Substring(i + 1);
        }

        public override StmBase Optimize(HashSet<string> namesToKeep, HashSet<string> symbolsToKeep)
        {
            // With namesToKeep {"a"}, "a=1" stays and "b=1" becomes null.
            return namesToKeep.Contains(name) ? this : null;
        }

        public override StmBase FinalOptimize(HashSet<string> namesToKeep, HashSet<string> symbolsToKeep, HashSet<string> outputNames)
        {
            // Output names survive as well: keep {"a"} and outputs {"b"} keep "b=1" here, though
            // the first pass drops it.
            return namesToKeep.Contains(name) || outputNames.Contains(name) ? this : null;
        }
    }

    public abstract class DrctStmBase : StmBase
    {
        public abstract void Apply(ScriptFile fl);

        public static DrctStmBase FromString(ScriptFile fl, string line)
        {
            // Splitting drops empty entries, so runs of spaces add no empty words, and ws[0] is
            // the keyword.
            string[] ws = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            DrctStmBase res;
            if (ws[0] == "!fref") res = new FRef(ws.Skip(1).ToArray());
            else throw new ScriptDecodeException("Unknown directive " + ws[0]);
            // The directive acts on the file here, before it is returned.
            res.Apply(fl);
            return res;
        }
    }

    public abstract class OperStmBase : StmBase
    {
        public static OperStmBase FromString(string line)
        {
            string[] ws = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Only the second word becomes the block name, and any later words are ignored.
            if (ws[0] == "call") return new CallStm(ws[1]);
            throw new ScriptDecodeException("Unknown operator " + ws[0]);
        }
    }

    /// <summary>
    /// "call name": refers to the block name.
    /// </summary>
    public class CallStm : OperStmBase, IFileRefStm
    {
        public string name;

        public CallStm(string name)
        {
            this.name = name;
        }

        public IEnumerable<StmBlockRef> GetRefs()
        {
            return new[] { new StmBlockRef(name) };
        }
    }
}
