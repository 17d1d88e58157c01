/*
 * Loads the toolbar buttons of the semicolon-separated BTNS_CODE sets from ZZBTNSM, in ORDINAL
 * order, into a WebBTNS that also carries DATA_STATUS_CODE for Window.Render.
 */
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.DataAccessor
{
	// The buttons of ZZBTNSM in the ;-separated sets BTNS_CODE (of class BTN_CLASS_CODE when set); BTNS is null when none.
	public class ZZBTNS
	{
		public string BTNS_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string BTN_CLASS_CODE { get; set; } = "";
		public string DATA_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebBTNS BTNS;

		public void Process()
		{
			// "MAIN;EDIT" becomes both codes, each passed through ZZGeneral.SQLString and joined
			// by commas for IN; an empty BTNS_CODE gives one empty code.
			string cCodes = string.Join(", ", BTNS_CODE.Split(';').Select(ZZGeneral.SQLString));
			List<VContexts> objRows = ZZGeneral.Rows(Trans, "BTN_NAME, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS_CODE, DATA_BIT", "ZZBTNSM WHERE BTNS_CODE IN (" + cCodes + ")"
				+ (BTN_CLASS_CODE == "" ? "" : " AND BTN_CLASS_CODE = " + ZZGeneral.SQLString(BTN_CLASS_CODE)) + " ORDER BY ORDINAL");
			// When no rows match, BTNS is null rather than an empty WebBTNS.
			BTNS = objRows.Count == 0 ? null : new WebBTNS { BTNS = objRows, DATA_STATUS_CODE = DATA_STATUS_CODE };
		}
	}
}
