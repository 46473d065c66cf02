using System;
using System.Collections.Generic;
using System.Linq;
using StmParser;

// Loads the script file named by the first argument with every file that it refers to, and prints
// each file's blocks, statements and block references. The names after the path are the names
// that StatementOptimizer keeps.
Script scr;
try
{
    scr = new Script(args[0]);
}
catch (ScriptDecodeException e)
{
    Console.Error.WriteLine(e.Message);
    return 1;
}
var opt = new StatementOptimizer(new HashSet<string>(args.Skip(1)), new HashSet<string>());
foreach (var fl in scr.files.Values)
{
    Console.WriteLine("file " + fl.full_name);
    foreach (var bl in fl.bls)
    {
        Console.WriteLine("  block \"" + bl.Key + "\"");
        foreach (var stm in bl.Value.stms)
        {
            string parts = stm switch
            {
                ExprStm e => e.name + " = " + e.expr,
                FRef f => string.Join(" ", f.fns),
                CallStm c => c.name,
                _ => ""
            };
            string kept = opt.OptimizeStatement(stm) == null ? "dropped" : "kept";
            Console.WriteLine("    " + stm.GetType().Name + " " + parts + " (" + kept + ")");
        }
        Console.WriteLine("    refs: " + string.Join(", ", bl.Value.GetBlockRefs().Select(r => r.name)));
    }
}
return 0;
