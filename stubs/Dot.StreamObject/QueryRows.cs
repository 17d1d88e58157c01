// Stand-in for Dot.StreamObject (outside library): runs a statement and walks its rows, Top rows at most (0: all).
using System.Collections.Generic;

namespace Dot.StreamObject
{
	public class QueryRows
	{
		private StreamContext _Trans;
		private List<object[]> ROWS = new List<object[]>();
		private int _Row = 0;

		public string CommandText { get; set; }
		public int Top { get; set; }

		public QueryRows(StreamContext objTrans)
		{
			_Trans = objTrans;
		}

		public void Open()
		{
			ROWS = _Trans.Query(CommandText, new List<object>(), Top);
			_Row = 0;
		}

		public bool EOF { get { return _Row >= ROWS.Count; } }

		public object this[int i] { get { return ROWS[_Row][i]; } }

		public void MoveNext()
		{
			_Row++;
		}

		public void Close()
		{
			ROWS.Clear();
		}
	}
}
