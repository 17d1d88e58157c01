using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	// Toolbar buttons (ZZBTNSM rows) and the status of the data they act on.
	public class WebBTNS
	{
		internal List<VContexts> BTNS = new List<VContexts>();
		internal string DATA_STATUS_CODE = "";
	}
}
