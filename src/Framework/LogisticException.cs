/*
 * An exception carrying a field or program name, an error code and a reference; its message joins
 * all three with spaces.
 */
using System;

namespace Ixlelin.Framework.Util
{
	public class LogisticException : Exception
	{
		public string Name { get; set; }
		public string Logistic { get; set; }
		public string Refx { get; set; }

		public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
	}
}
