/*
 * Tests loading with xUnit, each test instance writing its files into its own temporary directory,
 * which Dispose deletes. They cover how blocks are split, how failures name the file, how
 * references are followed once each, and how block references are enumerated.
 */
using System;
using System.IO;
using System.Linq;
using StmParser;
using Xunit;

namespace Tests;

// ScriptFile.RefNotLoadedFiles is static, so every test that loads files stays in this class.
public class LoadingTests : IDisposable
{
    readonly string dir = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(dir, true);

    string Write(string name, string text)
    {
        string path = Path.Combine(dir, name);
        // Creates any subdirectory in name, such as "lib" for "lib/b.txt".
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void ScriptFileReadsBlocksOfStatements()
    {
        // Names are expected lowercased ("X", "Top", "#Body"), lines before the first header go to
        // block "", "\r\n" and "\n" both end lines, and the empty line adds no statement.
        var fl = new ScriptFile(Write("a.txt", "X=1 + 2\r\ncall Top\n#Body\n\ny=x\n"));

        Assert.Equal(new[] { "", "body" }, fl.bls.Keys);
        var e = Assert.IsType<ExprStm>(fl.bls[""].stms[0]);
        Assert.Equal("x", e.name);
        Assert.Equal("1 + 2", e.expr);
        Assert.Equal("top", Assert.IsType<CallStm>(fl.bls[""].stms[1]).name);
        Assert.Single(fl.bls["body"].stms);
    }

    [Theory]
    [InlineData(null)]
    [InlineData("#a\n#a\n")]
    [InlineData("jump a\n")]
    [InlineData("!include a.txt\n")]
    public void ScriptFileFailureNamesTheFile(string text)
    {
        // With null no file is written, so the missing path must appear in the message. The other
        // inputs are a repeated header, an unknown operator and an unknown directive.
        string path = text == null ? Path.Combine(dir, "none.txt") : Write("bad.txt", text);
        Assert.Contains(path, Assert.Throws<ScriptDecodeException>(() => new ScriptFile(path)).Message);
    }

    [Fact]
    public void ScriptLoadsEachReferredFileOnce()
    {
        // Paths are relative to the referring file's folder, and b.txt refers back to a.txt, which
        // must not load again.
        Write("lib/b.txt", "!fref ..\\a.txt ..\\lib\\c.txt\n");
        Write("lib/c.txt", "z=1\n");
        var scr = new Script(Write("a.txt", "!fref lib\\b.txt\n"));

        Assert.Equal(new[] { "a.txt", "b.txt", "c.txt" }, scr.files.Values.Select(f => f.name));
        Assert.All(scr.files, kv => Assert.Same(scr, kv.Value.scr));
        Assert.Equal(Path.Combine(dir, "lib", "c.txt"), scr.files.Keys.Last());
    }

    [Fact]
    public void ScriptStopsOnMissingReferredFile()
    {
        string path = Write("a.txt", "!fref b.txt\n");
        var e = Assert.Throws<ScriptDecodeException>(() => new Script(path));
        Assert.Contains("Precompiling error in block", e.Message);
        Assert.Contains(Path.Combine(dir, "b.txt"), e.Message);
    }

    [Fact]
    public void BlockRefsFollowStatementOrderAndRestart()
    {
        // Neither the expression nor the bare "!fref" adds a reference.
        var bl = new ScriptFile(Write("a.txt", "call one\nx=1\n!fref\ncall two\n")).bls[""];
        var refs = bl.GetBlockRefs();

        Assert.Equal(new[] { "one", "two" }, refs.Select(r => r.name));
        // A second enumeration of the same object must start over.
        Assert.Equal(new[] { "one", "two" }, refs.Select(r => r.name));
    }
}
