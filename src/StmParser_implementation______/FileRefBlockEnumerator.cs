/*
 * Yields every block reference from GetRefs of each statement in source.stms that implements
 * IFileRefStm, in order. The object is both sequence and cursor: MoveNext drives an outer
 * statement enumerator and an inner reference enumerator, and GetEnumerator hands out itself or a
 * fresh copy.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace StmParser_implementation______
{
	
	public partial class FileRefBlockEnumerator : System.Collections.Generic.IEnumerable<StmParser.StmBlockRef>,System.Collections.IEnumerable,System.Collections.Generic.IEnumerator<StmParser.StmBlockRef>,System.IDisposable,System.Collections.IEnumerator
	{
		private IEnumerator statementEnumerator;
		private IEnumerator<StmParser.StmBlockRef> refEnumerator;
		internal StmParser.StmBlock source;
		/// <summary>
		/// Becomes 1 once a reference is found, so later MoveNext calls drain refEnumerator before
		/// advancing statements.
		/// </summary>
		private int state;
		private StmParser.StmBlockRef currentBlockRef;
		
		public void Initialize()
		{
		}
		
		public FileRefBlockEnumerator()
		{
			Initialize();
		}
		
		public void Reset()
		{
		}
		
		public bool MoveNext()
		{
			if (state == 0)
			{
				// Starts the statement walk from the beginning, so source must be set before the
				// first call.
				statementEnumerator = ((IEnumerable)source.stms).GetEnumerator();
			}
			else if (refEnumerator.MoveNext())
			{
				currentBlockRef = refEnumerator.Current;
				return true;
			}
			while (statementEnumerator.MoveNext())
			{
				var fileRefStm = statementEnumerator.Current as StmParser.IFileRefStm;
				if (fileRefStm == null) continue;
				refEnumerator = fileRefStm.GetRefs().GetEnumerator();
				// A statement whose GetRefs is empty falls through to the next statement.
				if (refEnumerator.MoveNext())
				{
					currentBlockRef = refEnumerator.Current;
					state = 1;
					return true;
				}
			}
			return false;
		}
		
		object System.Collections.IEnumerator.Current
		{
			get { return currentBlockRef; }
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		
		public StmParser.StmBlockRef Current
		{
			get { return currentBlockRef; }
		}
		
		public System.Collections.Generic.IEnumerator<StmParser.StmBlockRef> GetEnumerator()
		{
			FileRefBlockEnumerator copy;
			// Once iteration has started, a new instance with the same source and state 0 begins
			// again from the first reference.
			if (state == 0) return this;
			copy = new FileRefBlockEnumerator();
			copy.source = source;
			return copy;
		}
		
		public void Dispose()
		{
		}
	}
}
