// Stand-in for SQL Server: the storage shared by the TDS listener and the SQL-DMO replacement.
// A data folder holds one SQLite file per database (<name>.db) and the logins file (logins.txt,
// one "login password" pair a line). Stored procedures and user defined functions, which SQLite
// lacks, are kept as their CREATE text in the table named by ObjectTable in each database file.
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
	public static class Storage
	{
		/// <summary>The stand-in's own table of procedure and function texts in each database.</summary>
		public const string ObjectTable = "standin_objects";

		/// <summary>
		/// Creates the stand-in's own table if the database lacks it. type is "P" for a stored
		/// procedure and "FN" for a user defined function; definition is the CREATE text.
		/// </summary>
		public static void EnsureObjectTable(SqliteConnection conn)
		{
			using (SqliteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + ObjectTable
					+ " (name TEXT PRIMARY KEY COLLATE NOCASE, type TEXT NOT NULL, definition TEXT NOT NULL)";
				cmd.ExecuteNonQuery();
			}
		}

		/// <summary>SQLDBCOMPARE_DATA, or the data folder beside this stand-in's sources.</summary>
		public static string DataFolder
		{
			get
			{
				string strFolder = Environment.GetEnvironmentVariable("SQLDBCOMPARE_DATA");
				if (string.IsNullOrEmpty(strFolder))
					strFolder = Path.Combine(Path.GetDirectoryName(typeof(Storage).Assembly.Location), "../../../data");
				return Path.GetFullPath(strFolder);
			}
		}

		/// <summary>A trusted connection (the local user) is always accepted.</summary>
		public static bool IsValidLogin(bool bTrusted, string strLogin, string strPassword)
		{
			if (bTrusted)
				return true;
			string strFile = Path.Combine(DataFolder, "logins.txt");
			if (!File.Exists(strFile))
				return false;
			foreach (string strLine in File.ReadAllLines(strFile))
			{
				string[] parts = strLine.Trim().Split(new char[] {' ', '\t'}, 2, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length > 0 && string.Equals(parts[0], strLogin, StringComparison.OrdinalIgnoreCase)
					&& (parts.Length > 1 ? parts[1].Trim() : "") == (strPassword ?? ""))
					return true;
			}
			return false;
		}

		public static string LoginFailedMessage(string strLogin)
		{
			return "Login failed for user '" + strLogin + "'.";
		}

		public static string[] ListDatabases()
		{
			List<string> names = new List<string>();
			if (Directory.Exists(DataFolder))
				foreach (string strFile in Directory.GetFiles(DataFolder, "*.db"))
					names.Add(Path.GetFileNameWithoutExtension(strFile));
			names.Sort(StringComparer.OrdinalIgnoreCase);
			return names.ToArray();
		}

		/// <summary>Database names are matched without regard to case, as SQL Server does.</summary>
		public static SqliteConnection OpenDatabase(string strName)
		{
			foreach (string strDatabase in ListDatabases())
			{
				if (string.Equals(strDatabase, strName, StringComparison.OrdinalIgnoreCase))
				{
					SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(DataFolder, strDatabase + ".db"));
					conn.Open();
					return conn;
				}
			}
			throw new ArgumentException("Cannot open database \"" + strName + "\" requested by the login. The login failed.");
		}
	}
}
