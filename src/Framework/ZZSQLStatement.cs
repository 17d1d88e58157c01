/*
 * Fetches the SQL_TEXT stored under a code in ZZUSQLM through Trans and wraps it in a ZZQLite,
 * with this object's Restrict copied in.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	// Loads statement USQL_CODE from ZZUSQLM into oZZQLite.
	public class ZZSQLStatement
	{
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		public int Restrict { get; set; }
		public ZZQLite oZZQLite;

		public void Process(string cUSQL_CODE)
		{
			List<VContexts> objRows = ZZGeneral.Rows(Trans, "SQL_TEXT", "ZZUSQLM WHERE USQL_CODE = " + ZZGeneral.SQLString(cUSQL_CODE));
			// Throws if no row matches, and Restrict is read only at this point.
			oZZQLite = new ZZQLite(objRows[0]["SQL_TEXT"]);
			oZZQLite.Restrict = Restrict;
		}
	}
}
