/*
 * Tests how variable expressions bind to value arrays, which statements the optimizers keep, and
 * what precompiling exceptions carry.
 */
using System.Collections.Generic;
using ExprParser;
using StmParser;
using Xunit;

namespace Tests;

public class ParserTests
{
    [Fact]
    public void VarExprsBindToTheFirstMatchingSlot()
    {
        double[] sn = { 1, 2 };
        string[] ss = { "a" };
        object[] so = { null };
        // "v" sits at indexes 1 and 2 of nn, and the expected id is 1, the first match.
        var nn = new List<string> { "u", "v", "v" };
        var ns = new List<string> { "v" };
        var no = new List<string> { "v" };

        var n = Assert.IsType<OptNVarExpr>(new UnOptNVarExpr("v").FixVarExprs(sn, ss, so, nn, ns, no));
        Assert.Same(sn, n.souce);
        Assert.Equal(1, n.id);
        Assert.Same(ss, Assert.IsType<OptSVarExpr>(new UnOptSVarExpr("v").FixVarExprs(sn, ss, so, nn, ns, no)).souce);
        Assert.Same(so, Assert.IsType<OptOVarExpr>(new UnOptOVarExpr("v").FixVarExprs(sn, ss, so, nn, ns, no)).souce);

        // An unknown name "w" gives a literal default: 0 for numbers, "" for strings, and a number
        // literal for an object variable.
        Assert.Equal(0, Assert.IsType<OptNLiteralExpr>(new UnOptNVarExpr("w").FixVarExprs(sn, ss, so, nn, ns, no)).res);
        Assert.Equal("", Assert.IsType<OptSLiteralExpr>(new UnOptSVarExpr("w").FixVarExprs(sn, ss, so, nn, ns, no)).res);
        Assert.IsType<OptNLiteralExpr>(new UnOptOVarExpr("w").FixVarExprs(sn, ss, so, nn, ns, no));
        // Before binding, ToString shows the slot as "?".
        Assert.Equal("int_var[?]", new UnOptNVarExpr("v").ToString());
        Assert.Equal("str_var[?]", new UnOptSVarExpr("v").ToString());
        Assert.Equal("obj_var[?]", new UnOptOVarExpr("v").ToString());
    }

    [Fact]
    public void OptimizersDropExpressionsWhoseNameIsNotKept()
    {
        var keep = new HashSet<string> { "a" };
        var outputs = new HashSet<string> { "b" };
        var opt = new StatementOptimizer(keep, new HashSet<string>());
        var final = new FinalStatementOptimizer(keep, new HashSet<string>(), outputs);
        var a = new ExprStm("a=1");
        var b = new ExprStm("b=1");
        var call = OperStmBase.FromString("call x");

        // Only "a" is in keep, so a stays and b is dropped.
        Assert.Same(a, opt.OptimizeStatement(a));
        Assert.Null(opt.OptimizeStatement(b));
        // CallStm does not override Optimize, so StmBase returns the same object.
        Assert.Same(call, opt.OptimizeStatement(call));
        // The final pass keeps b because it is an output name, while c is in neither set.
        Assert.Same(b, final.FinalOptimizeStatement(b));
        Assert.Null(final.FinalOptimizeStatement(new ExprStm("c=1")));
    }

    /// <summary>
    /// Passes the sender, a fixed message "bad" and extra pairs to PrecompilingException.
    /// </summary>
    class BlockError : PrecompilingException
    {
        public BlockError(object sender, params KeyValuePair<string, object>[] d) : base(sender, "bad", d) { }
    }

    [Fact]
    public void PrecompilingErrorsCarrySenderAndExtraPairs()
    {
        var bl = new StmBlock();
        var e = new BlockError(bl, new KeyValuePair<string, object>("line", 3));
        // The expected message is the fixed prefix, the sender's ToString, a colon and the given
        // message, and each pair is found in ExtraInfo by its key.
        Assert.Equal("Precompiling error in block " + bl + ": bad", e.Message);
        Assert.Same(bl, e.Sender);
        Assert.Equal(3, e.ExtraInfo["line"]);
    }
}
