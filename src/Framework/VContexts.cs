/*
 * A string dictionary whose reads never throw: a missing or null value reads as "", a non-number
 * as 0, and only "YES" as true.
 */
using System.Collections.Generic;

namespace Ixlelin.Framework.Util
{
	// Named values; a missing one reads as "".
	public class VContexts : Dictionary<string, string>
	{
		/// <summary>
		/// The new keyword hides the base indexer, so the "" rule holds only where the object is
		/// typed as VContexts.
		/// </summary>
		public new string this[string cKey] { get { return getValue(cKey); } set { base[cKey] = value; } }

		public string getValue(string cKey)
		{
			string cValue;
			return TryGetValue(cKey, out cValue) && cValue != null ? cValue : "";
		}

		public int getInteger(string cKey)
		{
			int iValue;
			int.TryParse(getValue(cKey), out iValue);
			return iValue;
		}

		public bool getBoolean(string cKey)
		{
			return getValue(cKey) == "YES";
		}
	}
}
