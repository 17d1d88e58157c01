using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.DataAccessor
{
	// The toolbar: the buttons of the sets BTNS_CODE, of any class.
	public class dbToolbar : ZZBTNS
	{
		public WebBTNS XWebBTNS { get { return BTNS ?? new WebBTNS(); } }
	}
}
