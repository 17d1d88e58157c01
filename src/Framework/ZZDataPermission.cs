/*
 * Reads the user's six security codes and right from ZZUSERM, then adds them as conditions on
 * TABLE_NAME's ZSECURITY columns. DataAccessRight must run first; with no user row, every code
 * reads "" and the right reads 0.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	// Row security: a row's ZSECURITY_CODEn must be the user's codes, its ZSECURITY_RIGHT at most the user's right to change it.
	public class ZZDataPermission
	{
		public string ZZLiveBlock { get; set; } = "";
		public string ZZLOGON_ID { get; set; } = "";
		public string TABLE_NAME { get; set; } = "";
		public StreamContext Trans { get; set; }
		public VContexts ACCESS_AUTH = new VContexts();

		public void DataAccessRight()
		{
			List<VContexts> objRows = ZZGeneral.Rows(Trans, "SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT",
				"ZZUSERM WHERE LOGON_ID = " + ZZGeneral.SQLString(ZZLOGON_ID));
			ACCESS_AUTH = objRows.Count > 0 ? objRows[0] : new VContexts();
		}

		public void AccessCondition(Condition objCondition)
		{
			// Only the codes the user has set restrict rows, so a user with only SECURITY_CODE1
			// set sees rows with any ZSECURITY_CODE2 to 6.
			for (int i = 1; i <= 6; i++)
			{
				if (ACCESS_AUTH["SECURITY_CODE" + i] != "")
				{
					objCondition.Equals(TABLE_NAME + ".ZSECURITY_CODE" + i, ACCESS_AUTH["SECURITY_CODE" + i]);
				}
			}
		}

		public void UpdateCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
			// Less than the right plus one means at most the right: with right 5, rows of right 0
			// to 5 may be changed.
			objCondition.LessThan(TABLE_NAME + ".ZSECURITY_RIGHT", ACCESS_AUTH.getInteger("SECURITY_RIGHT") + 1);
		}

		public void DeleteCondition(Condition objCondition)
		{
			// Deleting uses the same conditions as updating.
			UpdateCondition(objCondition);
		}
	}
}
