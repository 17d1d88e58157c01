/*
 * Holds a program's UID_CODE and database context, with no behaviour of its own.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework.DataService
{
	public class XOption
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
	}
}
