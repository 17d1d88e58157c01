/*
 * Gives a program's configured default for a column, looked up in ZZDEFAULTM by UID_CODE and
 * column name on every call.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	public class ZZDefault
	{
		public string UID_CODE { get; set; } = "";
		public string ZZLiveBlock { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";
		public StreamContext Trans { get; set; }

		// The ZZDEFAULTM value of this program's column, else cValue.
		public string getDefault(string cColumn, string cValue)
		{
			List<VContexts> objRows = ZZGeneral.Rows(Trans, "DEFAULT_VALUE", "ZZDEFAULTM WHERE UID_CODE = " + ZZGeneral.SQLString(UID_CODE)
				+ " AND COLUMN_NAME = " + ZZGeneral.SQLString(cColumn));
			// When several rows match, the first one returned is used. With none, cValue comes
			// back unchanged, so getDefault("QTY", "1") gives "1".
			return objRows.Count > 0 ? objRows[0]["DEFAULT_VALUE"] : cValue;
		}
	}
}
