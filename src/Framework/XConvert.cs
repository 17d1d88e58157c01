/*
 * Turns a null string into "" and a date into "yyyy/MM/dd HH:mm:ss" text, writing
 * DateTime.MinValue as "".
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	public class XConvert
	{
		public string ZZLiveBlock { get; set; } = "";
		public StreamContext Trans { get; set; }

		public string ToString(string cValue)
		{
			return cValue ?? "";
		}

		public string ToDateTimeString(DateTime dtValue)
		{
			return dtValue == DateTime.MinValue ? "" : dtValue.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}
}
