using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	public class ZZDocsPermission
	{
		public string ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		// True where ZZDOCSM gives the user that right on the program.
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
		{
			return ZZGeneral.Rows(Trans, "RIGHT_CODE", "ZZDOCSM WHERE UID_CODE = " + ZZGeneral.SQLString(cUID_CODE)
				+ " AND LOGON_ID = " + ZZGeneral.SQLString(cLOGON_ID) + " AND RIGHT_CODE = " + ZZGeneral.SQLString(cRIGHT_CODE)).Count > 0;
		}
	}
}
