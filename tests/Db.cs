/*
 * Fresh points the process-wide DataDirectory at a new temporary folder and builds the schema
 * there. Execute runs raw SQL against that same file on its own connection, which is why test
 * parallelization is switched off for the assembly.
 */
using System;
using System.IO;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
	// A fresh database made from src/App_Data/schema.sql for each test.
	public static class Db
	{
		/// <summary>
		/// The path is resolved four folders up from the test binary, so the tests must run from
		/// their build output folder.
		/// </summary>
		private static readonly string SCHEMA = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/App_Data/schema.sql"));

		public static StreamContext Fresh()
		{
			string cDir = Path.Combine(Path.GetTempPath(), "ixlelin-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(cDir);
			// Execute reads this setting to find the file, so it must be set before the schema
			// runs.
			AppDomain.CurrentDomain.SetData("DataDirectory", cDir);
			Execute(SCHEMA);
			return new StreamContext(ZZGeneral.DbName());
		}

		public static object Execute(string cSQL)
		{
			using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + AppDomain.CurrentDomain.GetData("DataDirectory") + "/ixlelin.db"))
			{
				objConnection.Open();
				using (SqliteCommand objCommand = new SqliteCommand(cSQL, objConnection))
				{
					// ExecuteScalar gives the first column of the first row, so callers read one
					// value, such as a COUNT(*) that comes back as a long.
					return objCommand.ExecuteScalar();
				}
			}
		}
	}
}
