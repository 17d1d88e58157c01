/*
 * Holds the lookup's column choices in order and renders them as a select with the option equal to
 * Text marked selected, or as one hidden input when STATUS_CODE is HIDDEN.
 */
using System.Collections.Generic;
using System.Web;

namespace Ixlelin.Framework.UI
{
	// The lookup's column choice: a select, or a hidden input when STATUS_CODE is HIDDEN; the first option by default.
	public class WebOption
	{
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		/// <summary>
		/// Each entry is a value, then its caption.
		/// </summary>
		private List<string[]> OPTIONS = new List<string[]>();

		public void Add(string cValue, string cCaption)
		{
			OPTIONS.Add(new string[] { cValue, cCaption });
		}

		internal string Html()
		{
			// With Text empty, the first option's value is used; with no options, the value stays
			// "".
			string cValue = Text == "" && OPTIONS.Count > 0 ? OPTIONS[0][0] : Text;
			if (STATUS_CODE == "HIDDEN")
			{
				return "<input type=\"hidden\" name=\"" + Name + "\" value=\"" + HttpUtility.HtmlEncode(cValue) + "\">";
			}
			string cHtml = "<select name=\"" + Name + "\">";
			foreach (string[] cOption in OPTIONS)
			{
				// Values and captions are HTML-encoded. A Text that matches no option leaves none
				// selected, and the browser then shows the first option.
				cHtml += "<option value=\"" + HttpUtility.HtmlEncode(cOption[0]) + "\"" + (cOption[0] == cValue ? " selected" : "") + ">" + HttpUtility.HtmlEncode(cOption[1]) + "</option>";
			}
			return cHtml + "</select>";
		}
	}
}
