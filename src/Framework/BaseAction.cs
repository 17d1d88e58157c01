/*
 * Serves each HTTP request by running OnInit, then Process, then Render into the response. Process
 * turns the posted event string into a call of the matching virtual handler, and subclasses
 * override those handlers.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	// The page action that the host calls for each request: OnInit, Process (the posted event to its On*), Render.
	public class BaseAction : IHttpHandler
	{
		public StreamContext Trans { get; set; }
		public string DbName { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string ZZVIEW_STATUS_CODE { get; set; } = "";

		/// <summary>
		/// False makes the host create a new handler for each request, so per-request fields such
		/// as ZZEventArgs are not carried from one request to the next.
		/// </summary>
		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext objHttpContext)
		{
			// ZZEventArgs must be filled by OnInit, because Process reads it next.
			OnInit(objHttpContext);
			Process();
			Render(new HtmlTextWriter(objHttpContext.Response.Output));
		}

		// ZZEventArgs is "ACTION" or "ACTION;CODE".
		public virtual void Process()
		{
			// The split stops at two parts, so "RETRIEVE;PICKUP;X" gives the action RETRIEVE and
			// the code "PICKUP;X".
			string[] cEvent = ZZEventArgs.Split(new char[] { ';' }, 2);
			string cCode = cEvent.Length > 1 ? cEvent[1] : "";
			switch (cEvent[0])
			{
				// An empty event splits to one empty part and runs no handler; any unknown action
				// goes to OnUserDef with its code.
				case "": break;
				case "RETRIEVE": OnRetrieve(cCode); break;
				case "DEFAULT": OnDefault(); break;
				case "ADDNEW": OnAddNew(); break;
				case "UPDATE": OnUpdate(); break;
				case "DELETE": OnDelete(); break;
				default: OnUserDef(cEvent[0], cCode); break;
			}
		}

		public virtual void OnInit(HttpContext objHttpContext) { }
		public virtual void Render(HtmlTextWriter objTextWriter) { }
		public virtual void OnRetrieve(string cDefined_Code) { }
		public virtual void OnDefault() { }
		public virtual void OnAddNew() { }
		public virtual void OnUpdate() { }
		public virtual void OnDelete() { }
		public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }
	}
}
