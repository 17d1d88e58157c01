/*
 * Looks up a live block in ZZLIVEM joined to ZZUSERM on each read. It returns the first row's
 * LOGON_ID and LOGON_LANG, or an empty VContexts when none matches, so both then read as "".
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	// The signed-in user of a live block (ZZLIVEM), with the user's language (ZZUSERM).
	public class XLiveManagement
	{
		/// <summary>
		/// One instance is shared by all callers, so a DbName set by one caller applies to all of
		/// them.
		/// </summary>
		private static XLiveManagement INSTANCE = new XLiveManagement();
		public string DbName { get; set; } = "";

		public static XLiveManagement getInstance()
		{
			return INSTANCE;
		}

		public VContexts this[string cLiveBlock]
		{
			get
			{
				List<VContexts> objRows = ZZGeneral.Rows(new StreamContext(DbName), "LOGON_ID, LOGON_LANG",
					"ZZLIVEM JOIN ZZUSERM USING (LOGON_ID) WHERE LIVE_BLOCK = " + ZZGeneral.SQLString(cLiveBlock));
				return objRows.Count > 0 ? objRows[0] : new VContexts();
			}
		}
	}
}
