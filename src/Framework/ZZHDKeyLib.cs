/*
 * Holds only a StreamContext in Trans and has no methods.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	public class ZZHDKeyLib
	{
		public StreamContext Trans { get; set; }
	}
}
