/*
 * Renders a text input with an optional onblur handler. When Browser is set, the input is linked
 * through its list attribute to the datalist that Browser writes right after it.
 */
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
	public class WebTextBox : AComponent
	{
		public string OnBlurEvents { get; set; } = "";
		public string UGET_CODE { get; set; } = "";
		public WebBrowser Browser;

		internal override string Html(string cStatus, StreamContext objTrans)
		{
			string cAttributes = OnBlurEvents == "" ? "" : " onblur=\"" + HttpUtility.HtmlEncode(OnBlurEvents) + "\"";
			if (Browser == null)
			{
				return Input(cStatus, cAttributes);
			}
			// The list id matches the datalist id because both are Browser.UGET_CODE.
			return Input(cStatus, cAttributes + " list=\"" + Browser.UGET_CODE + "\"") + Browser.Html(objTrans);
		}
	}
}
