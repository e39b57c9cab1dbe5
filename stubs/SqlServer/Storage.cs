// Stand-in for SQL Server: the storage shared by the TDS listener and the SQL-DMO replacement.
// A data folder holds one SQLite file per database (<name>.db) and the logins file (logins.txt,
// one "login password" pair a line). Stored procedures and user defined functions, which SQLite
// lacks, are kept as their CREATE text in the table named by ObjectTable in each database file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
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

		/// <summary>
		/// SQLDBCOMPARE_DATA, or else stubs/SqlServer/data of the checkout the running assembly was
		/// built in (found upwards from its folder, so that programs built beside the stand-in find
		/// it as well).
		/// </summary>
		public static string DataFolder
		{
			get
			{
				string strFolder = Environment.GetEnvironmentVariable("SQLDBCOMPARE_DATA");
				if (!string.IsNullOrEmpty(strFolder))
					return Path.GetFullPath(strFolder);
				string strDefault = Path.Combine("stubs", Path.Combine("SqlServer", "data"));
				string strHere = Path.GetDirectoryName(typeof(Storage).Assembly.Location);
				for (string strDir = strHere; strDir != null; strDir = Path.GetDirectoryName(strDir))
					if (Directory.Exists(Path.Combine(strDir, strDefault)))
						return Path.Combine(strDir, strDefault);
				return Path.GetFullPath(Path.Combine(strHere, "../../../data"));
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
			SqliteConnection conn = new SqliteConnection("Data Source=" + DatabaseFile(strName));
			conn.Open();
			return conn;
		}

		/// <summary>The file of an existing database, its name matched without regard to case.</summary>
		public static string DatabaseFile(string strName)
		{
			foreach (string strDatabase in ListDatabases())
				if (string.Equals(strDatabase, strName, StringComparison.OrdinalIgnoreCase))
					return Path.Combine(DataFolder, strDatabase + ".db");
			throw new ArgumentException("Cannot open database \"" + strName + "\" requested by the login. The login failed.");
		}

		/// <summary>
		/// If the batch is a CREATE PROCEDURE or CREATE FUNCTION (leading comments allowed), keeps
		/// its whole text in the object table under the last part of the name ("[dbo].[Name]" gives
		/// "Name") and returns true; any other batch is left alone and false is returned. A name
		/// already taken by a table, view, procedure or function is refused as SQL Server does.
		/// </summary>
		public static bool SaveObjectText(SqliteConnection conn, string strBatch)
		{
			Match match = Regex.Match(strBatch, @"^(?:\s|--[^\n]*|/\*.*?\*/)*CREATE\s+(PROC|PROCEDURE|FUNCTION)\s+"
				+ @"(?:(?:\[[^\]]+\]|""[^""]+""|[\w@#$]+)\s*\.\s*)*(?:\[(?<name>[^\]]+)\]|""(?<name>[^""]+)""|(?<name>[\w@#$]+))",
				RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (!match.Success)
				return false;
			string strName = match.Groups["name"].Value;
			EnsureObjectTable(conn);
			using (SqliteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = "SELECT (SELECT COUNT(*) FROM sqlite_master WHERE name = @name COLLATE NOCASE)"
					+ " + (SELECT COUNT(*) FROM " + ObjectTable + " WHERE name = @name)";
				cmd.Parameters.AddWithValue("@name", strName);
				if (Convert.ToInt64(cmd.ExecuteScalar()) > 0)
					throw new ArgumentException("There is already an object named '" + strName + "' in the database.");
				cmd.CommandText = "INSERT INTO " + ObjectTable + " (name, type, definition) VALUES (@name, @type, @definition)";
				cmd.Parameters.AddWithValue("@type", match.Groups[1].Value.ToUpperInvariant() == "FUNCTION" ? "FN" : "P");
				cmd.Parameters.AddWithValue("@definition", strBatch);
				cmd.ExecuteNonQuery();
			}
			return true;
		}
	}
}
