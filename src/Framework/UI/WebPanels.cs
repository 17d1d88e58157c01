using System.Collections.Generic;
using System.Linq;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	// The tab state, posted in one hidden field: Base64 of "panel.key=value" items joined by |.
	public class WebPanels
	{
		private VContexts VALUES = new VContexts();
		private Dictionary<string, VContexts> CONTEXTS = new Dictionary<string, VContexts>();

		public string this[string cPanel, string cKey]
		{
			get { return VALUES[cPanel + "." + cKey]; }
			set { VALUES[cPanel + "." + cKey] = value; }
		}

		// Kept by reference: it is written as it stands when the page renders.
		public void setValue(string cPanel, string cKey, VContexts objContexts)
		{
			CONTEXTS[cPanel + "." + cKey] = objContexts;
		}

		public VContexts getVContexts(string cPanel, string cKey)
		{
			return Split(this[cPanel, cKey]);
		}

		internal void Load(string cPosted)
		{
			VALUES = Split(cPosted);
		}

		public override string ToString()
		{
			foreach (KeyValuePair<string, VContexts> objContexts in CONTEXTS)
			{
				VALUES[objContexts.Key] = Join(objContexts.Value);
			}
			return Join(VALUES);
		}

		private static VContexts Split(string cText)
		{
			Spliter oSpliter = new Spliter(cText);
			oSpliter.DecodeBase64 = true;
			oSpliter.Split();
			return oSpliter.VALUES;
		}

		private static string Join(VContexts objValues)
		{
			return string.Join("|", objValues.Select(v => ZZGeneral.Base64Encoder(v.Key + "=" + v.Value)));
		}
	}
}
