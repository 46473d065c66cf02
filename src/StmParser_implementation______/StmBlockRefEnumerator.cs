namespace StmParser_implementation______
{
    
    public partial class StmBlockRefEnumerator: System.Collections.Generic.IEnumerable<StmParser.StmBlockRef>, System.Collections.IEnumerable, System.Collections.Generic.IEnumerator<StmParser.StmBlockRef>, System.Collections.IEnumerator
    {
        internal StmParser.StmBlock adz;
        private int aea;
        private System.Collections.Generic.List<StmParser.StmBase>.Enumerator adr;
        private StmParser.StmBase ads;
        private bool adu;
        private System.Collections.Generic.IEnumerator<StmParser.StmBlockRef> adx;
        private StmParser.StmBlockRef aeb;
        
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
        /// Yields the block references of every IFileRefStm in adz.stms, statement by statement in
        /// list order. Other statements give nothing.
        /// </summary>
        public bool MoveNext()
        {
            StmParser.IFileRefStm _fileref = default(StmParser.IFileRefStm);
            // aea stays 0 until the first reference is returned, so a nonzero value means continue
            // the current inner enumerator adx instead of restarting the statement list.
            bool resumeInner = this.aea != 0;
            if (!resumeInner)
            {
                this.adr = this.adz.stms.GetEnumerator();
            }
            while (true)
            {
                if (!resumeInner)
                {
                    if (this.adr.MoveNext() == false)
                    {
                        return false;
                    }
                    this.ads = this.adr.Current;
                    this.adu = false;
                    // When the type check fails, adu stays false and the continue below skips the
                    // statement.
                    if (this.ads is StmParser.IFileRefStm stm)
                    {
                        this.adu = true;
                        _fileref = stm;
                    }
                    if (this.adu == false)
                    {
                        continue;
                    }
                    this.adx = _fileref.GetRefs().GetEnumerator();
                }
                // Cleared so that, once adx is exhausted, the loop fetches the next statement.
                resumeInner = false;
                if (this.adx.MoveNext())
                {
                    this.aeb = this.adx.Current;
                    // Marks this instance as started, so GetEnumerator hands out a fresh instance
                    // instead.
                    this.aea = 1;
                    return true;
                }
            }
        }
        
        object System.Collections.IEnumerator.Current
        {
            get
            {
                return this.aeb;
            }
        }
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            StmBlockRefEnumerator _entr;
            // An instance that has not yielded yet is its own enumerator. A started one gets a new
            // instance that shares adz and begins at the first statement.
            if (this.aea == 0)
            {
                return this;
            }
            _entr = new StmBlockRefEnumerator();
            _entr.adz = this.adz;
            return _entr;
        }
        
        public StmParser.StmBlockRef Current
        {
            get
            {
                return this.aeb;
            }
        }
        
        public System.Collections.Generic.IEnumerator<StmParser.StmBlockRef> GetEnumerator()
        {
            StmBlockRefEnumerator _entr;
            // Same rule as the non-generic GetEnumerator.
            if (this.aea == 0)
            {
                return this;
            }
            _entr = new StmBlockRefEnumerator();
            _entr.adz = this.adz;
            return _entr;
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
