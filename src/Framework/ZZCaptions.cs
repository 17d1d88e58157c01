/*
 * Caches every row of ZULABELM keyed by program and label. Caption returns the cached text, or the
 * label id itself when the text is missing or empty.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	// Captions from ZULABELM: the text of a program's label, else the label itself.
	public class ZZCaptions
	{
		public string DbName { get; set; } = "";
		private VContexts CAPTIONS = new VContexts();

		public void Clear()
		{
			CAPTIONS.Clear();
		}

		public void LoadCaption()
		{
			// No language is filtered, so when several rows share one key, the last one read wins.
			foreach (VContexts objRow in ZZGeneral.Rows(new StreamContext(DbName), "UID_CODE, LABEL_ID, LANG_NAME", "ZULABELM"))
			{
				CAPTIONS[objRow["UID_CODE"] + "." + objRow["LABEL_ID"]] = objRow["LANG_NAME"];
			}
		}

		public string Caption(string cUID_CODE, string cLABEL_ID)
		{
			string cCaption = CAPTIONS[cUID_CODE + "." + cLABEL_ID];
			// Caption("P1", "TITLE") gives the text stored under "P1.TITLE", or "TITLE" when there
			// is none.
			return cCaption == "" ? cLABEL_ID : cCaption;
		}
	}
}
