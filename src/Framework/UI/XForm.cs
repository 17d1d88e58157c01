/*
 * Renders the form as a table of caption and control cells. Controls added with AddObject are
 * sorted by Index and followed by those added with AuthObject, in the order they were added.
 * Hidden controls go in with no cell, and NEW_LINE starts a new row. Each XDepend row then adds a
 * script that clears OBJECT_NAME when DEPEND_NAME changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	// The form: its controls in a table by Index (NEW_LINE starts a row), then the AuthObject controls, then the XDepend scripts.
	public class XForm : AComponent
	{
		public string UID_CODE { get; set; } = "";
		public string DbName { get; set; } = "";
		/// <summary>
		/// Window.OnInit fills each of these controls' Text from the post; the AuthObject controls
		/// are not read back.
		/// </summary>
		internal List<AComponent> OBJECTS = new List<AComponent>();
		private List<AComponent> AUTHS = new List<AComponent>();
		private List<VContexts> DEPENDS = new List<VContexts>();

		public void AddObject(AComponent objControl)
		{
			OBJECTS.Add(objControl);
		}

		public void AuthObject(AComponent objControl)
		{
			AUTHS.Add(objControl);
		}

		public void AddXDepend(List<VContexts> objDepends)
		{
			DEPENDS.AddRange(objDepends);
		}

		internal override string Html(string cStatus, StreamContext objTrans)
		{
			string cHtml = "<table class=\"form\"><tr>";
			// OrderBy is stable, so controls with equal Index keep the order they were added in.
			foreach (AComponent objControl in OBJECTS.OrderBy(c => c.Index).Concat(AUTHS))
			{
				if (objControl.STATUS_CODE == "HIDDEN")
				{
					cHtml += objControl.Html(cStatus, objTrans);
					continue;
				}
				// A compulsory control gets an asterisk after its caption, and each control
				// renders in the view status the page passes.
				cHtml += (objControl.NEW_LINE ? "</tr><tr>" : "") + "<th>" + HttpUtility.HtmlEncode(objControl.Caption) + (objControl.Compulsory ? " *" : "")
					+ "</th><td>" + objControl.Html(cStatus, objTrans) + "</td>";
			}
			cHtml += "</tr></table>";
			foreach (VContexts objDepend in DEPENDS)
			{
				cHtml += "<script>ZZDepend('" + objDepend["OBJECT_NAME"] + "', '" + objDepend["DEPEND_NAME"] + "');</script>";
			}
			return cHtml;
		}
	}
}
