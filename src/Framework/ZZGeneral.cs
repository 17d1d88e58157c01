using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	public class ZZGeneral
	{
		// Read once: under Mono, ConfigurationManager stops reading a test's .config once System.Web starts.
		private static string DB_NAME = ConfigurationManager.AppSettings["DbName"];

		public static string DbName()
		{
			return DB_NAME;
		}

		public static string Base64Encoder(string cValue)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cValue));
		}

		public static string XRequest(string cName)
		{
			return HttpContext.Current == null ? "" : HttpContext.Current.Request[cName] ?? "";
		}

		// A string literal for the framework's own statements.
		internal static string SQLString(string cValue)
		{
			return "'" + (cValue ?? "").Replace("'", "''") + "'";
		}

		// The rows of "SELECT cColumns FROM cFrom", each keyed by its column names.
		internal static List<VContexts> Rows(StreamContext objTrans, string cColumns, string cFrom)
		{
			QueryRows objQueryRows = new QueryRows(objTrans);
			objQueryRows.CommandText = "SELECT " + cColumns + " FROM " + cFrom;
			objQueryRows.Open();
			string[] cNames = cColumns.Split(',');
			List<VContexts> objRows = new List<VContexts>();
			while (!objQueryRows.EOF)
			{
				VContexts objRow = new VContexts();
				for (int i = 0; i < cNames.Length; i++)
				{
					objRow[cNames[i].Trim()] = Convert.ToString(objQueryRows[i]);
				}
				objRows.Add(objRow);
				objQueryRows.MoveNext();
			}
			objQueryRows.Close();
			return objRows;
		}
	}
}
