/*
 * Collects a grid's columns and rows. XDeclareStart clears both and XDeclare adds columns; for
 * each row, AddNew starts it, the indexer and PK_DATA fill it, and Update appends it.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	// A grid's columns and rows; each row also keeps its PK_DATA.
	public class Wxf
	{
		public List<AttributeMapping> COLUMNS = new List<AttributeMapping>();
		public List<VContexts> ROWS = new List<VContexts>();
		private VContexts _Row = new VContexts();

		public void XDeclareStart()
		{
			COLUMNS.Clear();
			ROWS.Clear();
		}

		public void XDeclare(AttributeMapping objColumn)
		{
			COLUMNS.Add(objColumn);
		}

		public void XDeclareFinal()
		{
		}

		public void AddNew()
		{
			_Row = new VContexts();
		}

		/// <summary>
		/// Values are stored through Convert.ToString, so a null becomes "".
		/// </summary>
		public object this[string cName] { set { _Row[cName] = Convert.ToString(value); } }

		public string PK_DATA { get { return _Row["PK_DATA"]; } set { _Row["PK_DATA"] = value; } }

		public void Update()
		{
			ROWS.Add(_Row);
		}
	}
}
