using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	// A control of a form: laid out by Index, editable in the view statuses of STATUS_CODE, posted back by Name.
	public class AComponent
	{
		public string Name { get; set; } = "";
		public string Text { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Caption { get; set; } = "";
		public int Length { get; set; }
		public int Height { get; set; }
		public int Decimal_Point { get; set; }
		public int COLSPAN { get; set; }
		public int ROWSPAN { get; set; }
		public int Index { get; set; }
		public bool Compulsory { get; set; }
		public bool NEW_LINE { get; set; }
		public bool NEW_CELL { get; set; }
		public bool LINE_REVEAL { get; set; }

		internal virtual string Html(string cStatus, StreamContext objTrans)
		{
			return Input(cStatus, "");
		}

		// A hidden input for STATUS_CODE HIDDEN; else a text input, read-only (still posted) outside its statuses.
		internal string Input(string cStatus, string cAttributes)
		{
			string cInput = "<input name=\"" + HttpUtility.HtmlEncode(Name) + "\" value=\"" + HttpUtility.HtmlEncode(Text) + "\"";
			if (STATUS_CODE == "HIDDEN")
			{
				return cInput + " type=\"hidden\">";
			}
			return cInput + (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + (InStatus(STATUS_CODE, cStatus) ? "" : " readonly") + cAttributes + ">";
		}

		internal static bool InStatus(string cStatusList, string cStatus)
		{
			return ("," + cStatusList + ",").Contains("," + cStatus + ",");
		}
	}
}
