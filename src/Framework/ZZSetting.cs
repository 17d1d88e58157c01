/*
 * Reads a setting row from ZZSETTINGM through Trans and treats its value as a flag.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	public class ZZSetting
	{
		public string ZZLOGON_ID { get; set; } = "";
		public StreamContext Trans { get; set; }

		public bool getBoolean(string cSETTING_CODE, string cDefault)
		{
			List<VContexts> objRows = ZZGeneral.Rows(Trans, "SETTING_VALUE", "ZZSETTINGM WHERE SETTING_CODE = " + ZZGeneral.SQLString(cSETTING_CODE));
			// A missing row uses cDefault, and only the exact text YES counts as true.
			return (objRows.Count > 0 ? objRows[0]["SETTING_VALUE"] : cDefault) == "YES";
		}
	}
}
