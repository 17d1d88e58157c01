/*
 * Splits the text on Separator, skipping empty items. When DecodeBase64 is set, it Base64-decodes
 * each item as UTF-8, then stores it in VALUES split at its first Separatorb.
 */
using System;
using System.Text;

namespace Ixlelin.Framework.Util
{
	// Reads "key=value" items joined by Separator, each item Base64 when DecodeBase64.
	public class Spliter
	{
		public char Separator { get; set; } = '|';
		public char Separatorb { get; set; } = '=';
		public bool DecodeBase64 { get; set; }
		internal VContexts VALUES = new VContexts();
		private string _Text;

		public Spliter(string cText)
		{
			_Text = cText ?? "";
		}

		public void Split()
		{
			foreach (string cItem in _Text.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cItem)) : cItem;
				// "a=b=c" gives key a and value "b=c". An item without '=' is dropped, and a
				// repeated key keeps its last value.
				int i = cPair.IndexOf(Separatorb);
				if (i >= 0)
				{
					VALUES[cPair.Substring(0, i)] = cPair.Substring(i + 1);
				}
			}
		}

		public string this[string cKey] { get { return VALUES[cKey]; } }
	}
}
