namespace StmParser_implementation______
{
    
    public partial class StmBlockRefEnumerator: System.Collections.Generic.IEnumerable<StmParser.StmBlockRef>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerator<StmParser.StmBlockRef>, System.Collections.IEnumerator
    {
        internal StmParser.StmBlock source;
        private int state;
        private System.Collections.Generic.List<StmParser.StmBase>.Enumerator statementEnumerator;
        private StmParser.StmBase statement;
        private bool isFileRefStm;
        private System.Collections.Generic.IEnumerator<StmParser.StmBlockRef> refEnumerator;
        private StmParser.StmBlockRef current;
        
        public void Initialize()
        {
        }
        
        public StmBlockRefEnumerator()
        {
            this.Initialize();
            return;
        }
        
        public void Reset()
        {
            return;
        }
        
        /// <summary>
        /// Yields the block references of every IFileRefStm in source.stms, statement by statement in
        /// list order. Other statements give nothing.
        /// </summary>
        public bool MoveNext()
        {
            StmParser.IFileRefStm fileRefStm = default(StmParser.IFileRefStm);
            // state stays 0 until the first reference is returned, so a nonzero value means continue
            // the current inner enumerator refEnumerator instead of restarting the statement list.
            bool resumeInner = this.state != 0;
            if (!resumeInner)
            {
                this.statementEnumerator = this.source.stms.GetEnumerator();
            }
            while (true)
            {
                if (!resumeInner)
                {
                    if (this.statementEnumerator.MoveNext() == false)
                    {
                        return false;
                    }
                    this.statement = this.statementEnumerator.Current;
                    this.isFileRefStm = false;
                    // When the type check fails, isFileRefStm stays false and the continue below skips the
                    // statement.
                    if (this.statement is StmParser.IFileRefStm stm)
                    {
                        this.isFileRefStm = true;
                        fileRefStm = stm;
                    }
                    if (this.isFileRefStm == false)
                    {
                        continue;
                    }
                    this.refEnumerator = fileRefStm.GetRefs().GetEnumerator();
                }
                // Cleared so that, once refEnumerator is exhausted, the loop fetches the next statement.
                resumeInner = false;
                if (this.refEnumerator.MoveNext())
                {
                    this.current = this.refEnumerator.Current;
                    // Marks this instance as started, so GetEnumerator hands out a fresh instance
                    // instead.
                    this.state = 1;
                    return true;
                }
            }
        }
        
        object System.Collections.IEnumerator.Current
        {
            get
            {
                return this.current;
            }
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            StmBlockRefEnumerator copy;
            // An instance that has not yielded yet is its own enumerator. A started one gets a new
            // instance that shares source and begins at the first statement.
            if (this.state == 0)
            {
                return this;
            }
            copy = new StmBlockRefEnumerator();
            copy.source = this.source;
            return copy;
        }
        
        public StmParser.StmBlockRef Current
        {
            get
            {
                return this.current;
            }
        }
        
        public System.Collections.Generic.IEnumerator<StmParser.StmBlockRef> GetEnumerator()
        {
            StmBlockRefEnumerator copy;
            // Same rule as the non-generic GetEnumerator.
            if (this.state == 0)
            {
                return this;
            }
            copy = new StmBlockRefEnumerator();
            copy.source = this.source;
            return copy;
        }
        
        public void Dispose()
        {
            this.Reset();
        }
        
        static StmBlockRefEnumerator()
        {
        }
    }
}
