// Stand-in for SQL Server: runs a batch of SQL statements on a database's SQLite file for the
// TDS listener. It calls libsqlite3 (the library under Mono.Data.Sqlite) directly, because the
// listener must send each value as SQLite stores it (integer, real, text, blob or null), while
// Mono.Data.Sqlite converts values to the declared column types (a "money" text becomes 0).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SqlServerStandIn
{
	/// <summary>One statement's outcome: the columns and rows of a query, or the rows changed.</summary>
	public class StatementResult
	{
		public string[] Columns = null;	// null for a statement that returns no rows
		public List<object[]> Rows = new List<object[]>();	// long, double, string, byte[] or null
		public int nChanged = 0;
		public bool bChangesRows = false;	// INSERT, UPDATE or DELETE
	}

	public class SqliteError : Exception
	{
		public SqliteError(string strMessage) : base(strMessage) {}
	}

	public sealed class SqliteBatch : IDisposable
	{
		const int SQLITE_ROW = 100;
		const int SQLITE_DONE = 101;
		const int SQLITE_INTEGER = 1, SQLITE_FLOAT = 2, SQLITE_TEXT = 3, SQLITE_BLOB = 4;

		[DllImport("sqlite3")] static extern int sqlite3_open_v2(byte[] filename, out IntPtr db, int flags, IntPtr vfs);
		[DllImport("sqlite3")] static extern int sqlite3_close(IntPtr db);
		[DllImport("sqlite3")] static extern int sqlite3_busy_timeout(IntPtr db, int ms);
		[DllImport("sqlite3")] static extern IntPtr sqlite3_errmsg16(IntPtr db);
		[DllImport("sqlite3")] static extern int sqlite3_prepare16_v2(IntPtr db, IntPtr sql, int nBytes, out IntPtr stmt, out IntPtr tail);
		[DllImport("sqlite3")] static extern int sqlite3_step(IntPtr stmt);
		[DllImport("sqlite3")] static extern int sqlite3_finalize(IntPtr stmt);
		[DllImport("sqlite3")] static extern int sqlite3_changes(IntPtr db);
		[DllImport("sqlite3")] static extern int sqlite3_column_count(IntPtr stmt);
		[DllImport("sqlite3")] static extern IntPtr sqlite3_column_name16(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern int sqlite3_column_type(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern long sqlite3_column_int64(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern double sqlite3_column_double(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern IntPtr sqlite3_column_text16(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern int sqlite3_column_bytes16(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern IntPtr sqlite3_column_blob(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern int sqlite3_column_bytes(IntPtr stmt, int i);
		[DllImport("sqlite3")] static extern IntPtr sqlite3_sql(IntPtr stmt);

		private IntPtr m_db = IntPtr.Zero;

		/// <summary>Opens the file of the named database (see Storage.DatabaseFile).</summary>
		public SqliteBatch(string strDatabase)
		{
			byte[] path = System.Text.Encoding.UTF8.GetBytes(Storage.DatabaseFile(strDatabase) + "\0");
			if (sqlite3_open_v2(path, out m_db, 0x02 /* SQLITE_OPEN_READWRITE */, IntPtr.Zero) != 0)
			{
				string strError = Marshal.PtrToStringUni(sqlite3_errmsg16(m_db));
				Dispose();
				throw new SqliteError(strError);
			}
			sqlite3_busy_timeout(m_db, 10000);
		}

		public void Dispose()
		{
			if (m_db != IntPtr.Zero)
				sqlite3_close(m_db);
			m_db = IntPtr.Zero;
		}

		/// <summary>
		/// Runs the statements of the batch one after the other, yielding each one's outcome; the
		/// first failing statement ends the batch with a SqliteError carrying SQLite's message.
		/// </summary>
		public IEnumerable<StatementResult> Run(string strSql)
		{
			IntPtr sql = Marshal.StringToHGlobalUni(strSql);
			try
			{
				IntPtr next = sql;
				while (Marshal.ReadInt16(next) != 0)
				{
					IntPtr stmt;
					if (sqlite3_prepare16_v2(m_db, next, -1, out stmt, out next) != 0)
						throw new SqliteError(Marshal.PtrToStringUni(sqlite3_errmsg16(m_db)));
					if (stmt == IntPtr.Zero)	// only white space or comments were left
						break;
					StatementResult result;
					try
					{
						result = Step(stmt);
					}
					finally
					{
						sqlite3_finalize(stmt);
					}
					yield return result;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(sql);
			}
		}

		private StatementResult Step(IntPtr stmt)
		{
			StatementResult result = new StatementResult();
			int nColumns = sqlite3_column_count(stmt);
			if (nColumns > 0)
			{
				result.Columns = new string[nColumns];
				for (int i = 0; i < nColumns; i++)
					result.Columns[i] = Marshal.PtrToStringUni(sqlite3_column_name16(stmt, i));
			}
			int nRet;
			while ((nRet = sqlite3_step(stmt)) == SQLITE_ROW)
			{
				if (nColumns == 0)
					continue;
				object[] row = new object[nColumns];
				for (int i = 0; i < nColumns; i++)
				{
					switch (sqlite3_column_type(stmt, i))
					{
						case SQLITE_INTEGER:
							row[i] = sqlite3_column_int64(stmt, i);
							break;
						case SQLITE_FLOAT:
							row[i] = sqlite3_column_double(stmt, i);
							break;
						case SQLITE_TEXT:
							IntPtr text = sqlite3_column_text16(stmt, i);
							row[i] = Marshal.PtrToStringUni(text, sqlite3_column_bytes16(stmt, i) / 2);
							break;
						case SQLITE_BLOB:
							byte[] blob = new byte[sqlite3_column_bytes(stmt, i)];
							if (blob.Length > 0)
								Marshal.Copy(sqlite3_column_blob(stmt, i), blob, 0, blob.Length);
							row[i] = blob;
							break;
					}
				}
				result.Rows.Add(row);
			}
			if (nRet != SQLITE_DONE)
				throw new SqliteError(Marshal.PtrToStringUni(sqlite3_errmsg16(m_db)));
			if (nColumns == 0)
			{
				string strVerb = Marshal.PtrToStringAnsi(sqlite3_sql(stmt)).TrimStart().ToUpperInvariant();
				result.bChangesRows = strVerb.StartsWith("INSERT") || strVerb.StartsWith("UPDATE") || strVerb.StartsWith("DELETE");
				result.nChanged = sqlite3_changes(m_db);
			}
			return result;
		}
	}
}
