/*
 * Builds an HTML datalist of suggestions. It prepares statement UGET_CODE, finds the column whose
 * TABLE.COLUMN name equals ACTIVE_FIELD, and adds one option for each row of the query.
 */
using System;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	// The values of ACTIVE_FIELD from statement UGET_CODE, as a <datalist> with the id UGET_CODE.
	public class WebBrowser
	{
		public string UGET_CODE { get; set; } = "";
		public string Data_Viewer { get; set; } = "";
		public string ACTIVE_FIELD { get; set; } = "";

		internal string Html(StreamContext objTrans)
		{
			ZZSQLStatement objSQL = new ZZSQLStatement();
			objSQL.Trans = objTrans;
			objSQL.Process(UGET_CODE);
			// Make runs after Process and before the mappings and statement are read, the same
			// order as in WebCellsPanel.
			objSQL.oZZQLite.Make();
			// ACTIVE_FIELD matches only when written as table name, dot, column name.
			int iField = objSQL.oZZQLite.AttributeMappings.FindIndex(c => c.TableName + "." + c.ColumnName == ACTIVE_FIELD);
			QueryRows objQueryRows = new QueryRows(objTrans);
			objQueryRows.CommandText = objSQL.oZZQLite.SQLStatement;
			objQueryRows.Open();
			// The datalist id is UGET_CODE, which WebTextBox names in its input's list attribute.
			string cHtml = "<datalist id=\"" + UGET_CODE + "\">";
			for (; !objQueryRows.EOF; objQueryRows.MoveNext())
			{
				cHtml += "<option value=\"" + HttpUtility.HtmlEncode(Convert.ToString(objQueryRows[iField])) + "\">";
			}
			objQueryRows.Close();
			return cHtml + "</datalist>";
		}
	}
}
