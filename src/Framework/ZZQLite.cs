/*
 * Parses the column list of a stored SELECT text into mappings, gathers LIKE filters, and builds
 * SQLStatement. Make must follow the AddXWhereClause calls, and each Make rebuilds the statement
 * from scratch.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	// A statement "SELECT Table.Column, ... FROM ..." with the filters added to it.
	public class ZZQLite
	{
		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
		public string SQLStatement = "";
		public int Restrict;
		private string SQL_TEXT;
		private List<string> WHERES = new List<string>();

		public ZZQLite(string cSQL_TEXT)
		{
			SQL_TEXT = cSQL_TEXT;
			// Needs a leading "SELECT " (seven characters), a " FROM ", and Table.Column entries:
			// "SELECT A.X, B.Y FROM A" maps A/X and B/Y.
			string cColumns = cSQL_TEXT.Substring(7, cSQL_TEXT.IndexOf(" FROM ") - 7);
			foreach (string cColumn in cColumns.Split(','))
			{
				string[] cNames = cColumn.Trim().Split('.');
				AttributeMappings.Add(new AttributeMapping { TableName = cNames[0], ColumnName = cNames[1], Name = cNames[1] });
			}
		}

		// cColumns LIKE %cValue%; with ZZLOOKUP_ANY_COLUMN, any of the ;-separated columns.
		public void AddXWhereClause(string cMode, string cColumns, string cValue)
		{
			if (cColumns == "" || cValue == "")
			{
				return;
			}
			List<string> cTerms = new List<string>();
			// ANY mode with "A.X;B.Y" and "ab" yields (A.X LIKE '%ab%' OR B.Y LIKE '%ab%').
			foreach (string cColumn in cMode == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns })
			{
				if (cColumn != "")
				{
					cTerms.Add(cColumn + " LIKE " + ZZGeneral.SQLString("%" + cValue + "%"));
				}
			}
			WHERES.Add("(" + string.Join(" OR ", cTerms) + ")");
		}

		public void Make()
		{
			int iOrder = SQL_TEXT.IndexOf(" ORDER BY ");
			string cWhere = WHERES.Count > 0 ? " WHERE " + string.Join(" AND ", WHERES) : "";
			// Filters go before ORDER BY, or at the end when there is none, and LIMIT is added
			// only when Restrict > 0.
			SQLStatement = SQL_TEXT.Insert(iOrder < 0 ? SQL_TEXT.Length : iOrder, cWhere) + (Restrict > 0 ? " LIMIT " + Restrict : "");
		}
	}
}
