// Stand-in for SQL-DMO: the server, its databases and the running of SQL, as plain managed classes
// over the SQL Server stand-in's data folder (SqlServerStandIn.Storage). Every server name reaches
// this machine's stand-in. A database object opens its SQLite file for each read, so it stays
// usable after its server object is disconnected.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Mono.Data.Sqlite;
using SqlServerStandIn;

namespace sqldmoTypeLib
{
	public enum SQLDMO_VERIFYCONN_TYPE
	{
		SQLDMOConn_CurrentState = 1
	}

	public enum SQLDMO_EXEC_TYPE
	{
		SQLDMOExec_NoExec = 4
	}

	/// <summary>
	/// The caller's four script option values differ only in these two bits: drop the table
	/// first, and script its triggers. The other bits are taken as the caller gives them.
	/// </summary>
	[Flags]
	public enum SQLDMO_SCRIPT_TYPE
	{
		SQLDMOScript_Drops = 1,
		SQLDMOScript_Triggers = 16
	}

	public enum SQLDMO_SCRIPT2_TYPE
	{
	}

	public class SQLServer2Class
	{
		private bool m_bConnected = false;

		/// <summary>true: a trusted connection as the local user, which is always accepted.</summary>
		public bool LoginSecure { get; set; }

		/// <summary>Kept only: a stand-in connection is never lost, so nothing reconnects.</summary>
		public bool AutoReConnect { get; set; }

		public _Application Application
		{
			get { return new _Application(); }
		}

		public void Connect(string strServerName, string strLogin, string strPassword)
		{
			if (!Directory.Exists(Storage.DataFolder))
				throw new Exception("[sqldmoTypeLib]The SQL Server stand-in has no data folder " + Storage.DataFolder + ".");
			if (!Storage.IsValidLogin(LoginSecure, strLogin, strPassword))
				throw new Exception("[sqldmoTypeLib][SQL Server stand-in]" + Storage.LoginFailedMessage(strLogin));
			m_bConnected = true;
		}

		public void DisConnect()
		{
			m_bConnected = false;
		}

		public bool VerifyConnection(SQLDMO_VERIFYCONN_TYPE nType)
		{
			return m_bConnected;
		}

		public Databases Databases
		{
			get
			{
				if (!m_bConnected)
					throw new Exception("[sqldmoTypeLib]Not connected to the server.");
				return new Databases(Storage.ListDatabases());
			}
		}
	}

	/// <summary>Created and given two names by the caller; it is never connected.</summary>
	public class SQLServerClass
	{
		public string ApplicationName { get; set; }
		public string HostName { get; set; }
	}

	public class _Application
	{
		/// <summary>This machine's stand-in server, when its data folder exists.</summary>
		public NameList ListAvailableSQLServers()
		{
			return new NameList(Directory.Exists(Storage.DataFolder) ? new string[] {"(local)"} : new string[0]);
		}
	}

	/// <summary>Read 0-based, unlike the other collections.</summary>
	public class NameList
	{
		private string[] m_names;

		internal NameList(string[] names)
		{
			m_names = names;
		}

		public int Count
		{
			get { return m_names.Length; }
		}

		public string Item(int nIndex)
		{
			return m_names[nIndex];
		}
	}

	public class Databases
	{
		private string[] m_names;

		internal Databases(string[] names)
		{
			m_names = names;
		}

		public int Count
		{
			get { return m_names.Length; }
		}

		/// <summary>By 1-based position or by name (without regard to case); every owner is dbo.</summary>
		public Database2 Item(object index, string strOwner)
		{
			string strName = index as string;
			if (strName == null)
				return new Database2(m_names[Convert.ToInt32(index) - 1]);
			foreach (string strDatabase in m_names)
			{
				if (string.Equals(strDatabase, strName, StringComparison.OrdinalIgnoreCase))
					return new Database2(strDatabase);
			}
			throw new Exception("[sqldmoTypeLib][SQL Server stand-in]Cannot open database \"" + strName + "\". It does not exist.");
		}
	}

	public interface _Database2
	{
		void ExecuteImmediate(string strCommand, SQLDMO_EXEC_TYPE nType, int nLength);
	}

	public class Database2 : _Database2
	{
		private Tables m_tables;
		private Views m_views;
		private StoredProcedures m_storedProcedures;
		private UserDefinedFunctions m_userDefinedFunctions;

		internal Database2(string strName)
		{
			Name = strName;
		}

		public string Name { get; private set; }

		public Tables Tables
		{
			get { LoadObjects(); return m_tables; }
		}

		public Views Views
		{
			get { LoadObjects(); return m_views; }
		}

		public StoredProcedures StoredProcedures
		{
			get { LoadObjects(); return m_storedProcedures; }
		}

		public UserDefinedFunctions UserDefinedFunctions
		{
			get { LoadObjects(); return m_userDefinedFunctions; }
		}

		public UserDefinedDatatypes UserDefinedDatatypes
		{
			get { return new UserDefinedDatatypes(); }
		}

		/// <summary>
		/// Reads the lists of objects once: tables and views from SQLite's catalogue, stored
		/// procedures and functions from the stand-in's own table.
		/// </summary>
		private void LoadObjects()
		{
			if (m_tables != null)
				return;
			using (SqliteConnection conn = Storage.OpenDatabase(Name))
				Storage.EnsureObjectTable(conn);
			Tables tables = new Tables();
			m_views = new Views();
			foreach (string[] row in Query("SELECT type, name, sql FROM sqlite_master WHERE type IN ('table', 'view') ORDER BY name COLLATE NOCASE"))
			{
				if (row[0] == "view")
					m_views.Add(new View(this, row[1], row[2]));
				else
					tables.Add(new Table(this, row[1]));
			}
			m_storedProcedures = new StoredProcedures();
			m_userDefinedFunctions = new UserDefinedFunctions();
			foreach (string[] row in Query("SELECT type, name, definition FROM " + Storage.ObjectTable + " ORDER BY name COLLATE NOCASE"))
			{
				if (row[0] == "P")
					m_storedProcedures.Add(new StoredProcedure(row[1], row[2]));
				else if (row[0] == "FN")
					m_userDefinedFunctions.Add(new UserDefinedFunction(row[1], row[2]));
			}
			m_tables = tables;
		}

		/// <summary>Runs strSQL on a fresh connection; each row's values as strings (null for NULL).</summary>
		internal List<string[]> Query(string strSQL, params string[] values)
		{
			List<string[]> rows = new List<string[]>();
			using (SqliteConnection conn = Storage.OpenDatabase(Name))
			using (SqliteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = strSQL;
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				using (SqliteDataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						string[] row = new string[reader.FieldCount];
						for (int i = 0; i < row.Length; i++)
							row[i] = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
						rows.Add(row);
					}
				}
			}
			return rows;
		}

		/// <summary>The rows of the first result; no messages are kept.</summary>
		public QueryResults ExecuteWithResultsAndMessages(string strCommand, int nLength, out string strMessages)
		{
			strMessages = "";
			return new QueryResults(Query(strCommand));
		}

		/// <summary>With NoExec every statement is only compiled; bad SQL throws with SQLite's message.</summary>
		public void ExecuteImmediate(string strCommand, SQLDMO_EXEC_TYPE nType, int nLength)
		{
			if ((nType & SQLDMO_EXEC_TYPE.SQLDMOExec_NoExec) != 0)
			{
				PrepareOnly(strCommand);
				return;
			}
			using (SqliteConnection conn = Storage.OpenDatabase(Name))
			using (SqliteCommand cmd = conn.CreateCommand())
			{
				cmd.CommandText = strCommand;
				cmd.ExecuteNonQuery();
			}
		}

		[DllImport("sqlite3")]
		private static extern int sqlite3_open_v2(byte[] zFilename, out IntPtr db, int nFlags, IntPtr zVfs);
		[DllImport("sqlite3")]
		private static extern int sqlite3_prepare_v2(IntPtr db, IntPtr zSql, int nByte, out IntPtr stmt, out IntPtr pzTail);
		[DllImport("sqlite3")]
		private static extern int sqlite3_finalize(IntPtr stmt);
		[DllImport("sqlite3")]
		private static extern IntPtr sqlite3_errmsg(IntPtr db);
		[DllImport("sqlite3")]
		private static extern int sqlite3_close(IntPtr db);

		/// <summary>
		/// Compiles the statements one after the other on a read-only connection, running none.
		/// Mono.Data.Sqlite runs each statement it prepares, so SQLite is called directly here.
		/// </summary>
		private void PrepareOnly(string strCommand)
		{
			IntPtr db = IntPtr.Zero;
			const int SQLITE_OPEN_READONLY = 1;
			byte[] file = Encoding.UTF8.GetBytes(Path.Combine(Storage.DataFolder, Name + ".db") + "\0");
			byte[] sql = Encoding.UTF8.GetBytes(strCommand);
			IntPtr pSql = Marshal.AllocHGlobal(sql.Length + 1);
			try
			{
				if (sqlite3_open_v2(file, out db, SQLITE_OPEN_READONLY, IntPtr.Zero) != 0)
					throw new Exception(Marshal.PtrToStringAnsi(sqlite3_errmsg(db)));
				Marshal.Copy(sql, 0, pSql, sql.Length);
				Marshal.WriteByte(pSql, sql.Length, 0);
				long nEnd = pSql.ToInt64() + sql.Length;
				IntPtr pNext = pSql;
				while (pNext.ToInt64() < nEnd)
				{
					IntPtr stmt, pTail;
					if (sqlite3_prepare_v2(db, pNext, (int)(nEnd - pNext.ToInt64()), out stmt, out pTail) != 0)
						throw new Exception(Marshal.PtrToStringAnsi(sqlite3_errmsg(db)));
					sqlite3_finalize(stmt);
					if (pTail == pNext)
						break;
					pNext = pTail;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(pSql);
				sqlite3_close(db);
			}
		}
	}

	/// <summary>GetColumnString reads row and column 1-based.</summary>
	public class QueryResults
	{
		private List<string[]> m_rows;

		internal QueryResults(List<string[]> rows)
		{
			m_rows = rows;
		}

		public string GetColumnString(int nRow, int nColumn)
		{
			return m_rows[nRow - 1][nColumn - 1];
		}
	}

	/// <summary>SQLite has no user defined datatypes; the caller only holds the collection.</summary>
	public class UserDefinedDatatypes
	{
	}
}
