/*
 * Writes prefixed lines to standard error: Debug lines only when IXLELIN_DEBUG_LOG is set, and
 * error lines always.
 */
using System;

namespace Ixlelin.Framework.Util
{
	public class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cMessage)
		{
			if (IXLELIN_DEBUG_LOG)
			{
				Console.Error.WriteLine("DEBUG " + cFile + " " + cMessage);
			}
		}

		public static void Error(string cFile, Exception e)
		{
			// ToString carries the exception's type, message and stack trace.
			Error(cFile, e.ToString());
		}

		public static void Error(string cFile, string cMessage)
		{
			Console.Error.WriteLine("ERROR " + cFile + " " + cMessage);
		}
	}
}
