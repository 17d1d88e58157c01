using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.DataAccessor
{
	// The panels (tab state) of a program's window.
	public class dbTab
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebPanels Panels;

		public void Create()
		{
			Panels = new WebPanels();
		}
	}
}
