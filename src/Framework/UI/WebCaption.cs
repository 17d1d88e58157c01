/*
 * Renders a caption control as an HTML-encoded span of its Text, with no input, so nothing of it
 * is posted back.
 */
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
	// Shows its text only.
	public class WebCaption : AComponent
	{
		internal override string Html(string cStatus, StreamContext objTrans)
		{
			return "<span>" + HttpUtility.HtmlEncode(Text) + "</span>";
		}
	}
}
