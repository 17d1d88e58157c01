using System.Web;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	// The page's status fields: a value set here, else the request's (query string or form), else "".
	public class XStatus
	{
		private VContexts VALUES = new VContexts();
		private HttpRequest _Request;

		public void OnInit(HttpContext objHttpContext)
		{
			_Request = objHttpContext.Request;
		}

		public string this[string cKey]
		{
			get { return VALUES.ContainsKey(cKey) ? VALUES[cKey] : _Request[cKey] ?? ""; }
			set { VALUES[cKey] = value; }
		}
	}
}
