/*
 * Wraps string.IsNullOrEmpty, so null and "" both count as empty.
 */
namespace Ixlelin.Framework.Util
{
	public class Util
	{
		public static bool IsNullOrEmpty(string cValue)
		{
			return string.IsNullOrEmpty(cValue);
		}
	}
}
