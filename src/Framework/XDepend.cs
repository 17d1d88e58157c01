/*
 * Loads the OBJECT_NAME and DEPEND_NAME rows of ZZDEPENDM for program UID_CODE into Depends.
 * XForm.AddXDepend turns them into scripts that clear OBJECT_NAME when DEPEND_NAME changes.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.DataService
{
	// ZZDEPENDM: OBJECT_NAME is cleared when DEPEND_NAME changes.
	public class XDepend
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public List<VContexts> Depends = new List<VContexts>();

		public void Process()
		{
			Depends = ZZGeneral.Rows(Trans, "OBJECT_NAME, DEPEND_NAME", "ZZDEPENDM WHERE UID_CODE = " + ZZGeneral.SQLString(UID_CODE));
		}
	}
}
