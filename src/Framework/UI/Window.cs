/*
 * Writes the whole page as one post form and reads its posted values back. OnInit loads the panel
 * state, the lookup text and column, each form control's text and the grid's view status from the
 * request. Render writes the title from ZZCaptions, the status fields from WindowsStatus and the
 * hidden fields the buttons fill. It then adds the toolbar buttons allowed in the current view
 * status, the exceptions, the lookup, the form and the grid. Every button posts through the ZZPost
 * script, which sets the event fields and submits the form.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	// The page: one form posting the status fields, the panels and the event a button sets; toolbar, exceptions, lookup, form and grid.
	public class Window
	{
		/// <summary>
		/// ZZPost fills ZZEventArgs, ZZEventStatus and ZZEventOpts and then submits. RefreshData
		/// tints a text box light red when its non-empty value is not one of the datalist's
		/// options. ZZDepend clears one field whenever another changes.
		/// </summary>
		private const string SCRIPT = "<script>"
			+ "function ZZPost(a, s, o) { var f = document.forms[0]; f.ZZEventArgs.value = a; f.ZZEventStatus.value = s; f.ZZEventOpts.value = o; f.submit(); }\n"
			+ "function RefreshData(u, e, n) { var t = document.getElementsByName(n)[0], l = document.getElementById(u);"
			+ " t.style.background = t.value == '' || [].some.call(l.options, function (o) { return o.value == t.value; }) ? '' : '#fcc'; }\n"
			+ "function ZZDepend(o, d) { document.getElementsByName(d)[0].addEventListener('change', function () { document.getElementsByName(o)[0].value = ''; }); }\n"
			+ "</script><style>.errors { color: #c00 } .grid tr.pointer { background: #ddf } .grid tr[onclick] { cursor: pointer }</style>";
		/// <summary>
		/// These six fields are written out on each render, so a value taken from the request
		/// survives to the next post.
		/// </summary>
		private static string[] STATUS_KEYS = { "ZZLiveBlock", "LOGON_LANG", "ZZXUID_CODE", "ZZUSQL_CODE", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE" };

		public StreamContext Trans { get; set; }
		public string ZZLiveBlock { get; set; } = "";
		public string LOGON_LANG { get; set; } = "";
		public string DbName { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string Template { get; set; } = "";
		public XStatus WindowsStatus { get; set; }
		/// <summary>
		/// Render lists each of these with its Name, Logistic text and Refx.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private WebPanels _Panels;
		private WebLookup _LookUp;
		private XForm _Form;
		private WebCellsPanel _Grid;
		private WebBTNS _ToolBar;

		public void AddPanels(WebPanels objPanels) { _Panels = objPanels; }
		public void AddLookUp(WebLookup objLookUp) { _LookUp = objLookUp; }
		/// <summary>
		/// The cast needs an XForm; any other AComponent throws InvalidCastException.
		/// </summary>
		public void AddWebForm(AComponent objForm) { _Form = (XForm)objForm; }
		public void AddWxfPanel(WebCellsPanel objGrid) { _Grid = objGrid; }
		public void AddToolBar(WebBTNS objToolBar) { _ToolBar = objToolBar; }

		// Reads the posted values into the panels, the lookup and its option, the form's controls and the grid.
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest objRequest = objHttpContext.Request;
			// The panels, lookup, form and grid must be added before OnInit. The panels load first
			// because the grid's view status is read from them.
			_Panels.Load(objRequest["ZZPanels"]);
			_LookUp.Text = objRequest[WebLookup.NAME] ?? "";
			_LookUp.XWebOption.Text = objRequest[_LookUp.XWebOption.Name] ?? "";
			foreach (AComponent objControl in _Form.OBJECTS)
			{
				// A control that posts nothing, such as a WebCaption, keeps its current Text.
				objControl.Text = objRequest[objControl.Name] ?? objControl.Text;
			}
			// The grid's page and other view values come from the panel entry for its UID_CODE
			// under the key view_status.
			_Grid.VIEW_STATUS = _Panels.getVContexts(_Grid.UID_CODE, "view_status");
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			// With no view status set, the page is treated as VIEW, both for the buttons and for
			// the form's read-only inputs.
			string cStatus = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
			ZZCaptions _Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			// All of ZULABELM is loaded on each render. The title is the caption of label UID_CODE
			// in program UID_CODE, or UID_CODE itself when there is none.
			_Captions.LoadCaption();
			string cTitle = HttpUtility.HtmlEncode(_Captions.Caption(UID_CODE, UID_CODE));
			objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + cTitle + "</title>" + SCRIPT + "</head><body><form method=\"post\">");
			foreach (string cKey in STATUS_KEYS)
			{
				objTextWriter.Write(Hidden(cKey, WindowsStatus[cKey]));
			}
			// ZZPanels carries the tab state, including values registered with setValue as they
			// stand now. The four event fields start empty, and ZZPost fills three of them.
			objTextWriter.Write(Hidden("IsPostBack", "1") + Hidden("ZZPanels", _Panels.ToString()) + Hidden("ZZEventArgs", "") + Hidden("ZZEventStatus", "")
				+ Hidden("ZZEventStage", "") + Hidden("ZZEventOpts", "") + "<h1>" + cTitle + "</h1><p>");
			foreach (VContexts objButton in _ToolBar.BTNS)
			{
				// A button shows when the current status is in its comma-separated
				// VIEW_STATUS_CODE, so "VIEW,EDIT" shows it in EDIT. If its DATA_BIT is YES, it
				// also needs the data status to be Verified.
				if (AComponent.InStatus(objButton["VIEW_STATUS_CODE"], cStatus) && (objButton["DATA_BIT"] != "YES" || _ToolBar.DATA_STATUS_CODE == "Verified"))
				{
					objTextWriter.Write(Button(objButton["BTN_NAME"], objButton["EVENT_ARGS"], objButton["EVENT_STATUS"], ""));
				}
			}
			objTextWriter.Write("</p><ul class=\"errors\">");
			foreach (LogisticException oE in Exceptions)
			{
				objTextWriter.Write("<li>" + HttpUtility.HtmlEncode(oE.Name + " " + oE.Logistic + " " + oE.Refx) + "</li>");
			}
			objTextWriter.Write("</ul><p>" + _LookUp.Html() + "</p>" + _Form.Html(cStatus, Trans) + _Grid.Html() + "</form></body></html>");
		}

		internal static string Button(string cText, string cEventArgs, string cEventStatus, string cEventOpts)
		{
			// The trailing space separates consecutive buttons.
			return "<button type=\"button\" onclick=\"ZZPost('" + cEventArgs + "', '" + cEventStatus + "', '" + cEventOpts + "')\">" + HttpUtility.HtmlEncode(cText) + "</button> ";
		}

		private static string Hidden(string cName, string cValue)
		{
			return "<input type=\"hidden\" name=\"" + cName + "\" value=\"" + HttpUtility.HtmlEncode(cValue) + "\">";
		}
	}
}
