// Stand-in for SQL-DMO: the tables, views, stored procedures, functions, columns, keys and indexes
// of a database in the SQL Server stand-in. Collections are read 1-based. Every owner is dbo.
// An object keeps its database and reads its details from the database file when first asked,
// so it stays usable in the caller's trees after the server object is disconnected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SqlServerStandIn;

namespace sqldmoTypeLib
{
	public interface _Table
	{
		string Name { get; }
		string Owner { get; }
		bool SystemObject { get; }
		int Rows { get; }
		Columns Columns { get; }
		Keys Keys { get; }
		Indexes Indexes { get; }
		string Script(SQLDMO_SCRIPT_TYPE nType, string strScriptFilePath, string strNewName, SQLDMO_SCRIPT2_TYPE nType2);
	}

	public interface _View
	{
		string Name { get; }
		string Owner { get; }
		bool SystemObject { get; }
		string Text { get; }
	}

	public interface _StoredProcedure
	{
		string Name { get; }
		string Owner { get; }
		bool SystemObject { get; }
		string Text { get; }
	}

	public interface _UserDefinedFunction
	{
		string Name { get; }
		string Owner { get; }
		bool SystemObject { get; }
		string Text { get; }
	}

	public interface _Column
	{
		string Name { get; }
		string Datatype { get; }
	}

	public interface _Key
	{
		string ReferencedTable { get; }
		string ReferencedKey { get; }
	}

	public interface _Index2
	{
		string Name { get; }
		SQLObjectList ListIndexedColumns();
		bool GetIndexedColumnDESC(string strColumnName);
	}

	public class DMOCollection<T>
	{
		private List<T> m_items = new List<T>();

		internal void Add(T item)
		{
			m_items.Add(item);
		}

		public int Count
		{
			get { return m_items.Count; }
		}

		protected T ItemAt(int nIndex)
		{
			return m_items[nIndex - 1];
		}
	}

	// The owner argument chooses nothing: every owner is dbo.
	public class Tables : DMOCollection<_Table>
	{
		public _Table Item(int nIndex, string strOwner) { return ItemAt(nIndex); }
	}

	public class Views : DMOCollection<_View>
	{
		public _View Item(int nIndex, string strOwner) { return ItemAt(nIndex); }
	}

	public class StoredProcedures : DMOCollection<_StoredProcedure>
	{
		public _StoredProcedure Item(int nIndex, string strOwner) { return ItemAt(nIndex); }
	}

	public class UserDefinedFunctions : DMOCollection<_UserDefinedFunction>
	{
		public _UserDefinedFunction Item(int nIndex, string strOwner) { return ItemAt(nIndex); }
	}

	public class Columns : DMOCollection<_Column>
	{
		public _Column Item(int nIndex) { return ItemAt(nIndex); }
	}

	public class Keys : DMOCollection<_Key>
	{
		public _Key Item(int nIndex) { return ItemAt(nIndex); }
	}

	public class Indexes : DMOCollection<_Index2>
	{
		public _Index2 Item(int nIndex) { return ItemAt(nIndex); }
	}

	/// <summary>Holds columns.</summary>
	public class SQLObjectList : DMOCollection<object>
	{
		public object Item(int nIndex) { return ItemAt(nIndex); }
	}

	public class Table : _Table
	{
		private Database2 m_database;
		private Columns m_columns;
		private Keys m_keys;
		private Indexes m_indexes;

		internal Table(Database2 database, string strName)
		{
			m_database = database;
			Name = strName;
		}

		public string Name { get; private set; }

		public string Owner
		{
			get { return "dbo"; }
		}

		/// <summary>SQLite's own tables and the stand-in's table of procedures and functions.</summary>
		public bool SystemObject
		{
			get
			{
				return Name.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase)
					|| string.Equals(Name, Storage.ObjectTable, StringComparison.OrdinalIgnoreCase);
			}
		}

		private string QuotedName
		{
			get { return "\"" + Name.Replace("\"", "\"\"") + "\""; }
		}

		public int Rows
		{
			get { return Convert.ToInt32(m_database.Query("SELECT COUNT(*) FROM " + QuotedName)[0][0]); }
		}

		public Columns Columns
		{
			get
			{
				if (m_columns == null)
				{
					Columns columns = new Columns();
					foreach (Column column in Column.ReadColumns(m_database, Name))
						columns.Add(column);
					m_columns = columns;
				}
				return m_columns;
			}
		}

		/// <summary>
		/// The foreign keys. SQLite names no keys, so ReferencedKey names the referenced columns,
		/// or the referenced table's primary key when the key gives no columns.
		/// </summary>
		public Keys Keys
		{
			get
			{
				if (m_keys == null)
				{
					Keys keys = new Keys();
					foreach (string[] row in m_database.Query("SELECT \"table\", coalesce(group_concat('[' || \"to\" || ']', ', '), 'PRIMARY KEY')"
						+ " FROM pragma_foreign_key_list(@p0) GROUP BY id ORDER BY id", Name))
						keys.Add(new Key(row[0], row[1]));
					m_keys = keys;
				}
				return m_keys;
			}
		}

		public Indexes Indexes
		{
			get
			{
				if (m_indexes == null)
				{
					Indexes indexes = new Indexes();
					foreach (string[] row in m_database.Query("SELECT name FROM pragma_index_list(@p0) ORDER BY name", Name))
						indexes.Add(new Index2(this, m_database, row[0]));
					m_indexes = indexes;
				}
				return m_indexes;
			}
		}

		/// <summary>
		/// Writes the table's CREATE text as SQLite keeps it, then its indexes and, when asked, its
		/// triggers, each closed by GO, to strScriptFilePath in UTF-7, and returns it. The caller
		/// gives no new name, so the table keeps its own.
		/// </summary>
		public string Script(SQLDMO_SCRIPT_TYPE nType, string strScriptFilePath, string strNewName, SQLDMO_SCRIPT2_TYPE nType2)
		{
			string strEnd = Environment.NewLine + "GO" + Environment.NewLine + Environment.NewLine;
			StringBuilder sb = new StringBuilder();
			if ((nType & SQLDMO_SCRIPT_TYPE.SQLDMOScript_Drops) != 0)
				sb.Append("DROP TABLE IF EXISTS " + QuotedName + strEnd);
			string strTriggers = (nType & SQLDMO_SCRIPT_TYPE.SQLDMOScript_Triggers) != 0 ? "trigger" : "";
			foreach (string[] row in m_database.Query("SELECT sql FROM sqlite_master WHERE tbl_name = @p0 COLLATE NOCASE AND sql IS NOT NULL"
				+ " AND type IN ('table', 'index', @p1) ORDER BY CASE type WHEN 'table' THEN 0 WHEN 'index' THEN 1 ELSE 2 END, name", Name, strTriggers))
				sb.Append(row[0] + strEnd);
			File.WriteAllText(strScriptFilePath, sb.ToString(), Encoding.UTF7);
			return sb.ToString();
		}
	}

	public class Column : _Column
	{
		internal Column(string strName, string strDeclaredType)
		{
			Name = strName;
			// SQL Server's lower-case base type name: "VARCHAR(50)" and "[varchar] (50)" give "varchar".
			string strType = (strDeclaredType ?? "").Trim().TrimStart('[');
			int nEnd = strType.IndexOfAny(new char[] {'(', ']', ' ', '\t'});
			Datatype = (nEnd >= 0 ? strType.Substring(0, nEnd) : strType).ToLowerInvariant();
		}

		public string Name { get; private set; }
		public string Datatype { get; private set; }

		/// <summary>The columns of a table or view, in their order.</summary>
		internal static List<Column> ReadColumns(Database2 database, string strName)
		{
			List<Column> columns = new List<Column>();
			foreach (string[] row in database.Query("SELECT name, type FROM pragma_table_info(@p0) ORDER BY cid", strName))
				columns.Add(new Column(row[0], row[1]));
			return columns;
		}
	}

	internal class Key : _Key
	{
		internal Key(string strReferencedTable, string strReferencedKey)
		{
			ReferencedTable = strReferencedTable;
			ReferencedKey = strReferencedKey;
		}

		public string ReferencedTable { get; private set; }
		public string ReferencedKey { get; private set; }
	}

	internal class Index2 : _Index2
	{
		private Table m_table;
		private Database2 m_database;
		private List<string[]> m_columns;

		internal Index2(Table table, Database2 database, string strName)
		{
			m_table = table;
			m_database = database;
			Name = strName;
		}

		public string Name { get; private set; }

		/// <summary>The key columns in index order: name and 1 for DESC.</summary>
		private List<string[]> IndexedColumns
		{
			get
			{
				if (m_columns == null)
					m_columns = m_database.Query("SELECT name, \"desc\" FROM pragma_index_xinfo(@p0) WHERE key = 1 AND name IS NOT NULL ORDER BY seqno", Name);
				return m_columns;
			}
		}

		public SQLObjectList ListIndexedColumns()
		{
			SQLObjectList list = new SQLObjectList();
			foreach (string[] row in IndexedColumns)
			{
				for (int i = 1; i <= m_table.Columns.Count; i++)
				{
					if (string.Equals(m_table.Columns.Item(i).Name, row[0], StringComparison.OrdinalIgnoreCase))
						list.Add(m_table.Columns.Item(i));
				}
			}
			return list;
		}

		public bool GetIndexedColumnDESC(string strColumnName)
		{
			foreach (string[] row in IndexedColumns)
			{
				if (string.Equals(row[0], strColumnName, StringComparison.OrdinalIgnoreCase))
					return row[1] == "1";
			}
			return false;
		}
	}

	/// <summary>A view, stored procedure or function: its CREATE text, read with the list.</summary>
	public abstract class DBObject
	{
		internal DBObject(string strName, string strText)
		{
			Name = strName;
			Text = strText;
		}

		public string Name { get; private set; }

		public string Owner
		{
			get { return "dbo"; }
		}

		public bool SystemObject
		{
			get { return false; }
		}

		public string Text { get; private set; }
	}

	public class View : DBObject, _View
	{
		private Database2 m_database;

		internal View(Database2 database, string strName, string strText) : base(strName, strText)
		{
			m_database = database;
		}

		public SQLObjectList ListColumns()
		{
			SQLObjectList list = new SQLObjectList();
			foreach (Column column in Column.ReadColumns(m_database, Name))
				list.Add(column);
			return list;
		}
	}

	internal class StoredProcedure : DBObject, _StoredProcedure
	{
		internal StoredProcedure(string strName, string strText) : base(strName, strText)
		{
		}
	}

	internal class UserDefinedFunction : DBObject, _UserDefinedFunction
	{
		internal UserDefinedFunction(string strName, string strText) : base(strName, strText)
		{
		}
	}
}
