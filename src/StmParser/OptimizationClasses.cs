/*
 * Holds sets of names and symbols to keep and hands each statement to its own Optimize or
 * FinalOptimize method with those sets; the final variant also passes a set of output names.
 */
using System.Collections.Generic;

namespace StmParser;

public class StatementOptimizer
{
    public HashSet<string> NamesToKeep;

    public HashSet<string> SymbolsToKeep;

    public void Initialize()
    {
    }

    public StatementOptimizer(HashSet<string> namesToKeep, HashSet<string> symbolsToKeep)
    {
        Initialize();
        // The sets are stored by reference, so changes the caller makes to them later are seen on
        // the next call.
        NamesToKeep = namesToKeep;
        SymbolsToKeep = symbolsToKeep;
    }

    protected internal StatementOptimizer()
    {
        // This leaves both sets null, and they are passed on to Optimize as null.
        Initialize();
    }

    public StmBase OptimizeStatement(StmBase statement)
    {
        return statement.Optimize(NamesToKeep, SymbolsToKeep);
    }
}

public class FinalStatementOptimizer
{
    public HashSet<string> NamesToKeep;

    public HashSet<string> SymbolsToKeep;

    public HashSet<string> OutputNames;

    public void Initialize()
    {
    }

    public FinalStatementOptimizer(HashSet<string> namesToKeep, HashSet<string> symbolsToKeep, HashSet<string> outputNames)
    {
        Initialize();
        NamesToKeep = namesToKeep;
        SymbolsToKeep = symbolsToKeep;
        OutputNames = outputNames;
    }

    protected internal FinalStatementOptimizer()
    {
        Initialize();
    }

    public StmBase FinalOptimizeStatement(StmBase statement)
    {
        // A null statement throws NullReferenceException before any optimization runs.
        return statement.FinalOptimize(NamesToKeep, SymbolsToKeep, OutputNames);
    }
}
