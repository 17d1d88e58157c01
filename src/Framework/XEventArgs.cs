/*
 * One event handed to the logic: its code (FIRST, LOOKUP), a row limit and named posted values.
 */
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	public class XEventArgs
	{
		public string UDEF_CODE { get; set; } = "";
		public string Events { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string Sender { get; set; } = "";
		public int Top { get; set; }
		public VContexts Data = new VContexts();
	}
}
