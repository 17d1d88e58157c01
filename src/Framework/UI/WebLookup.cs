using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	// The lookup box: its text, its column option and a button posting RETRIEVE;LOOKUP.
	public class WebLookup
	{
		internal const string NAME = "Txt_Lookup";
		public string UGET_CODE { get; set; } = "";
		public string DbName { get; set; } = "";
		public string Text { get; set; } = "";
		public StreamContext Trans { get; set; }
		public WebOption XWebOption = new WebOption();

		internal string Html()
		{
			return "<input name=\"" + NAME + "\" value=\"" + HttpUtility.HtmlEncode(Text) + "\">" + XWebOption.Html() + Window.Button("Find", "RETRIEVE;LOOKUP", "VIEW", "");
		}
	}
}
