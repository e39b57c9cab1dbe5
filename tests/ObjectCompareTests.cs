using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BestCommonObj;
using SqlServerStandIn;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// Object compare behind the licence check, on the sample databases: the script diffs, the
	/// project diff window and synchronize, through the code btnCompare_Click dispatches to.
	/// </summary>
	[Collection("Sample databases")]
	public class ObjectCompareTests
	{
		SampleServer m_server;

		public ObjectCompareTests(SampleServer server)
		{
			m_server = server;
			server.Use();
		}

		/// <summary>The marked rows of a diff page: "C left => right", "D left" or "A right".</summary>
		static List<string> Marked(string strHtml)
		{
			List<string> rows = new List<string>();
			foreach (Match m in Regex.Matches(strHtml, "<tr><td width=50%(?: class='(\\w)')?>(.*?) </td><td width=50%(?: class='(\\w)')?>(.*?) </td></tr>"))
			{
				string strLeft = WebUtility.HtmlDecode(m.Groups[2].Value).Trim(), strRight = WebUtility.HtmlDecode(m.Groups[4].Value).Trim();
				if (m.Groups[1].Value == "C")
					rows.Add("C " + strLeft + " => " + strRight);
				else if (m.Groups[1].Value == "D")
					rows.Add("D " + strLeft);
				else if (m.Groups[3].Value == "A")
					rows.Add("A " + strRight);
			}
			return rows;
		}

		static object Node(CompareDatabaseOptionDlg dlg, int nSide, string strPath)
		{
			MainWindow.Select(dlg, nSide, strPath);
			return ((RayTreeNode)MainWindow.Tree(dlg, nSide).SelectedNode).EmbeddedObject;
		}

		/// <summary>The rows of the project diff window: type, object 1, object 2, result (and records).</summary>
		static List<string> Rows(Form form)
		{
			List<string> rows = new List<string>();
			foreach (ListViewItem item in Gui.Find<ListView>(form, null).Items)
			{
				List<string> cells = new List<string>();
				foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
					cells.Add(sub.Text);
				rows.Add(string.Join("|", cells));
			}
			return rows;
		}

		/// <summary>
		/// Answers a window whose buttons open further modal windows: the clicks run after the
		/// answer returns, so those windows are answered in turn; the action closes the window.
		/// </summary>
		static bool Later(Form form, MethodInvoker action)
		{
			form.BeginInvoke(action);
			return true;
		}

		/// <summary>Progress windows are ended by their worker, never by the test.</summary>
		static bool Progress(Form form)
		{
			return form is ProgressWindow;
		}

		/// <summary>
		/// A third database beside the samples for the tests that need objects on one side only:
		/// ORDERS is SampleDB1's Orders written in other case and layout, with no rows; Shippers is
		/// only here.
		/// </summary>
		static void WithObjectCompareDB(SampleServer server, Action body)
		{
			string strSql = Path.Combine(server.Folder, "ObjectCompareDB.sql");
			File.WriteAllText(strSql, "CREATE TABLE ORDERS ( OrderID int NOT NULL, CustomerID int NOT NULL, OrderDate datetime NULL, Freight money NULL, "
				+ "CONSTRAINT PK_Orders PRIMARY KEY (OrderID), CONSTRAINT FK_Orders_Customers FOREIGN KEY (CustomerID) REFERENCES Customers (CustomerID) );\n"
				+ "CREATE TABLE Shippers (\n\tShipperID int NOT NULL,\n\tCompanyName nvarchar(40) NOT NULL\n);\n");
			MethodInfo create = typeof(Listener).GetMethod("Create", BindingFlags.NonPublic | BindingFlags.Static);
			Assert.Equal(0, create.Invoke(null, new object[] { "ObjectCompareDB", new string[] { "create", "ObjectCompareDB", strSql } }));
			try
			{
				body();
			}
			finally
			{
				File.Delete(Path.Combine(server.Folder, "ObjectCompareDB.db"));
				File.Delete(strSql);
			}
		}

		[Fact]
		public void ProcedureViewAndFunctionDiffsShowTheirChangedLinesMarked()
		{
			List<string> pages = new List<string>();
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				string strOut = CompareDatabaseOptionDlg.strLocalTempWorkingFolder + "out.html";
				Assert.True(dlg.GenerateStoredProcedureDifference(strOut, Node(dlg, 1, "Stored Procedures/GetProduct"), Node(dlg, 2, "Stored Procedures/GetCustomerOrders"), "SampleDB1", "SampleDB2"));
				dlg.ShowDifferenceContent("Stored Procedures", strOut);
				Assert.True(dlg.GenerateViewDifference(strOut, Node(dlg, 1, "Views/vwExpensiveProducts"), Node(dlg, 2, "Views/vwExpensiveProducts"), "SampleDB1", "SampleDB2"));
				dlg.ShowDifferenceContent("Views", strOut);
				Assert.True(dlg.GenerateUserDefinedFunctionDifference(strOut, Node(dlg, 1, "User Defined Functions/fnOrderFreight"), Node(dlg, 2, "User Defined Functions/fnOrderFreight"), "SampleDB1", "SampleDB2"));
				dlg.ShowDifferenceContent("User Defined Functions", strOut);
				Assert.False(File.Exists(strOut));
				dlg.Close();
			}, delegate(Form form)
			{
				if (form is ShowDiffDlg)
					pages.Add(Gui.Find<TextBox>(form, null).Text);
				return MainWindow.Continue(form);
			});
			Assert.Equal(new List<string> { "SQLDBCompare License", "Show Difference of Stored Procedures", "Show Difference of Views", "Show Difference of User Defined Functions" }, seen);
			Assert.Contains("<code>Stored Procedure1: GetProduct (on SampleDB1)</code>", pages[0]);
			Assert.Equal(new List<string> {
				"C CREATE PROCEDURE dbo.GetProduct @ProductID int => CREATE PROCEDURE dbo.GetCustomerOrders @CustomerID int",
				"C SELECT * FROM Products WHERE ProductID = @ProductID => SELECT OrderID, OrderDate, Freight FROM Orders WHERE CustomerID = @CustomerID",
				"A ORDER BY OrderDate DESC" }, Marked(pages[0]));
			Assert.Equal(new List<string> {
				"C SELECT ProductID, ProductName, UnitPrice FROM Products WHERE UnitPrice > 20 => SELECT ProductID, ProductName, UnitPrice FROM Products WHERE UnitPrice > 20 AND Discontinued = 0" }, Marked(pages[1]));
			Assert.Equal(new List<string> {
				"C RETURN (SELECT Freight FROM Orders WHERE OrderID = @OrderID) => RETURN (SELECT ISNULL(Freight, 0) FROM Orders WHERE OrderID = @OrderID)" }, Marked(pages[2]));
		}

		/// <summary>
		/// The table branch of the dispatch: TableCompareOptionDlg first; only structure, after OK,
		/// goes on to the script diff.
		/// </summary>
		[Fact]
		public void TableStructureDiffFollowsTheTableCompareOption()
		{
			List<bool> structure = new List<bool>();
			string strPage = null;
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				foreach (string strChoice in new string[] { "Table Data", "Table Structure" })
				{
					TableCompareOptionDlg tblCompareDlg = new TableCompareOptionDlg();
					Assert.Equal(DialogResult.OK, tblCompareDlg.ShowDialog());
					structure.Add(tblCompareDlg.IsCompareTableStructure());
				}
				string strOut = CompareDatabaseOptionDlg.strLocalTempWorkingFolder + "out.html";
				Assert.True(dlg.GenerateTableDifference(strOut, Node(dlg, 1, "Tables/Customers"), Node(dlg, 2, "Tables/Customers"), "SampleDB1", "SampleDB2"));
				dlg.ShowDifferenceContent("Tables", strOut);
				dlg.Close();
			}, delegate(Form form)
			{
				if (form is TableCompareOptionDlg)
				{
					((RadioButton)Gui.Find<RadioButton>(form, structure.Count == 0 ? "Table Data" : "Table Structure")).Checked = true;
					return Gui.Click(form, "OK");
				}
				if (form is ShowDiffDlg)
					strPage = Gui.Find<TextBox>(form, null).Text;
				return MainWindow.Continue(form);
			});
			Assert.Equal(new List<bool> { false, true }, structure);
			Assert.Contains("<code>Table1: Customers (on SampleDB1&nbsp;&nbsp;3 Records)</code>", strPage);
			Assert.Equal(new List<string> { "C CompanyName nvarchar(40) NOT NULL, => CompanyName nvarchar(50) NOT NULL,", "A Email varchar(60) NULL," }, Marked(strPage));
		}

		[Fact]
		public void EqualObjectsAndEqualTablesWithOtherRowCountsGiveTheirMessagesAndNoDiff()
		{
			List<bool> results = new List<bool>();
			List<string> seen = null;
			WithObjectCompareDB(m_server, delegate
			{
				seen = Gui.Run(delegate
				{
					CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
					string strOut = CompareDatabaseOptionDlg.strLocalTempWorkingFolder + "out.html";
					results.Add(dlg.GenerateStoredProcedureDifference(strOut, Node(dlg, 1, "Stored Procedures/GetProduct"), Node(dlg, 2, "Stored Procedures/GetProduct"), "SampleDB1", "SampleDB2"));
					results.Add(dlg.GenerateTableDifference(strOut, Node(dlg, 1, "Tables/Orders"), Node(dlg, 2, "Tables/Orders"), "SampleDB1", "SampleDB2"));
					MainWindow.Connect(dlg, 2, m_server.Server, SampleServer.Password, "ObjectCompareDB");
					results.Add(dlg.GenerateTableDifference(strOut, Node(dlg, 1, "Tables/Orders"), Node(dlg, 2, "Tables/ORDERS"), "SampleDB1", "ObjectCompareDB"));
					Assert.False(File.Exists(strOut));
					dlg.Close();
				}, MainWindow.Continue);
			});
			Assert.Equal(new List<bool> { false, false, false }, results);
			Assert.Equal(new List<string> { "SQLDBCompare License", "Information: The two Stored Procedures are the same!", "Information: The two Tables are the same!",
				"Information: The two Tables have the same structure but Orders in SampleDB1 has 3 records and ORDERS in ObjectCompareDB has 0 records." }, seen);
		}

		/// <summary>Same names in both trees: the project diff window with the one pair, whose difference it shows.</summary>
		[Fact]
		public void SameNamedObjectsGoToTheProjectWindowWhichShowsTheirDifference()
		{
			List<string> rows = null;
			string strStatus = null, strPage = null;
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Gui.Call(dlg, "GetTwoObjDiffInProjDiffWindow", 12, Node(dlg, 1, "Tables/Customers"), Node(dlg, 2, "Tables/Customers"));
				dlg.Close();
			}, delegate(Form form)
			{
				if (form is ProjectDiffDlg)
					return Later(form, delegate
					{
						rows = Rows(form);
						strStatus = Gui.Find<StatusBar>(form, null).Text;
						Gui.Find<ListView>(form, null).Items[0].Selected = true;
						Gui.Click(form, "Show Difference");
						form.Close();
					});
				if (form is ShowDiffDlg)
					strPage = Gui.Find<TextBox>(form, null).Text;
				return MainWindow.Continue(form);
			});
			Assert.Equal(new List<string> { "Table|Customers|Customers|Different|3|3" }, rows);
			Assert.Equal("1 objects compared: 0 same, 1 different, 0 only in SampleDB1, 0 only in SampleDB2.", strStatus);
			Assert.Equal(new List<string> { "C CompanyName nvarchar(40) NOT NULL, => CompanyName nvarchar(50) NOT NULL,", "A Email varchar(60) NULL," }, Marked(strPage));
		}

		/// <summary>
		/// A folder (node type 11) and the whole database (10): each pass runs on the thread pool
		/// behind its progress window; the database lists stored procedures, tables, functions and
		/// views in that order.
		/// </summary>
		[Fact]
		public void FolderAndDatabaseCompareListTheComparedPairs()
		{
			List<List<string>> windows = new List<List<string>>();
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Gui.Call(dlg, "GetTwoTableProjsDiff");
				Gui.Call(dlg, "GetTwoProjectsDiff");
				dlg.Close();
			}, delegate(Form form)
			{
				if (form is ProjectDiffDlg)
				{
					windows.Add(Rows(form));
					windows[windows.Count - 1].Add(Gui.Find<StatusBar>(form, null).Text);
				}
				return Progress(form) || MainWindow.Continue(form);
			});
			List<string> tables = new List<string> { "Table|Categories|Categories|Same|3|3", "Table|Customers|Customers|Different|3|3",
				"Table|Orders|Orders|Same|3|3", "Table|Products|Products|Same|6|6" };
			List<string> all = new List<string> { "Stored Procedure|GetCustomerOrders|GetCustomerOrders|Different", "Stored Procedure|GetProduct|GetProduct|Same" };
			all.AddRange(tables);
			all.Add("User Defined Function|fnOrderFreight|fnOrderFreight|Different");
			all.Add("View|vwExpensiveProducts|vwExpensiveProducts|Different");
			tables.Add("4 objects compared: 3 same, 1 different, 0 only in SampleDB1, 0 only in SampleDB2.");
			all.Add("8 objects compared: 4 same, 4 different, 0 only in SampleDB1, 0 only in SampleDB2.");
			Assert.Equal(tables, windows[0]);
			Assert.Equal(all, windows[1]);
		}

		/// <summary>
		/// Synchronize from the project window, from side 2 to side 1 with dependencies and the table
		/// data: the copy reaches the DTS package, which Mono cannot create, and ends in the code's
		/// message; the row and the sync log record the failure.
		/// </summary>
		[Fact]
		public void SynchronizeReachesTheDtsCopyAndRecordsItsFailure()
		{
			string strLog = Path.Combine(Application.StartupPath, "ObjectCompareTests-SyncLog.Txt");
			File.Delete(strLog);
			List<string> rows = new List<string>();
			SyncGroupConfirmDlg syncDlg = null;
			List<string> seen = Gui.Run(delegate
			{
				new LoggConfigDlg().ShowDialog();
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Gui.Call(dlg, "GetTwoObjDiffInProjDiffWindow", 12, Node(dlg, 1, "Tables/Customers"), Node(dlg, 2, "Tables/Customers"));
				dlg.Close();
			}, delegate(Form form)
			{
				if (form is LoggConfigDlg)
				{
					Gui.Find<CheckBox>(form, null).Checked = true;
					Gui.Find<TextBox>(form, null).Text = "ObjectCompareTests-SyncLog.Txt";
					return Gui.Click(form, "OK");
				}
				if (form is ProjectDiffDlg)
					return Later(form, delegate
					{
						Gui.Find<ListView>(form, null).Items[0].Selected = true;
						Gui.Click(form, "Synchronize");
						rows.AddRange(Rows(form));
						form.Close();
					});
				if (form is SyncGroupConfirmDlg)
					return Later(form, delegate
					{
						syncDlg = (SyncGroupConfirmDlg)form;
						Gui.Find<RadioButton>(form, "From SampleDB2 to SampleDB1?").Checked = true;
						Gui.Find<CheckBox>(form, "Include Dependencies").Checked = true;
						Gui.Click(form, "Synchronize");
						rows.Add(Rows(form)[0]);
						Gui.Click(form, "Close");
					});
				if (form is CopyTableOptionDlg)
				{
					Gui.Find<RadioButton>(form, "Structure and Data (replaces the destination rows)").Checked = true;
					return Gui.Click(form, "OK");
				}
				return Progress(form) || MainWindow.Continue(form);
			});
			string strReason = "Reason=ole32.dll";
			Assert.Equal(new List<string> { "Synchronize Logging", "SQLDBCompare License", "Compare SampleDB1 with SampleDB2",
				"Synchronize Confirmation Dialog (1 item)", "Copy Table Option", "Copy table Customers ..." }, seen.GetRange(0, 6));
			Assert.StartsWith(": Exception caught. " + strReason, seen[6]);
			Assert.Equal(7, seen.Count);
			Assert.False(syncDlg.m_bCopyFromObj1ToObj2);
			Assert.True(syncDlg.m_bIncludeAllDependencies);
			Assert.False(syncDlg.m_bCopyTableStructOnly);
			Assert.False(SQLObjSyncProcess.m_bCopyFromObj1ToObj2);
			// The failed row keeps its colours and result in the project window.
			Assert.StartsWith("Table|Customers|Customers|ole32.dll", rows[0]);
			Assert.Equal("Table|Customers|Customers|Different|3|3", rows[1]);
			Assert.Contains("Copy Table Customers From SampleDB2 to SampleDB1 failed. " + strReason, File.ReadAllText(strLog));
			File.Delete(strLog);
		}

		/// <summary>
		/// Pairs are made by name, trimmed and case ignored, and listed in name order; an object on
		/// one side only is marked deleted or added, and its row shows its text.
		/// </summary>
		[Fact]
		public void ObjectsArePairedByNameAndAnObjectOnOneSideShowsItsText()
		{
			List<string> rows = null;
			List<string> colours = new List<string>();
			string strCode = null;
			WithObjectCompareDB(m_server, delegate
			{
				Gui.Run(delegate
				{
					CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
					MainWindow.Connect(dlg, 2, m_server.Server, SampleServer.Password, "ObjectCompareDB");
					Gui.Call(dlg, "GetTwoTableProjsDiff");
					dlg.Close();
				}, delegate(Form form)
				{
					if (form is ProjectDiffDlg)
						return Later(form, delegate
						{
							rows = Rows(form);
							ListView list = Gui.Find<ListView>(form, null);
							foreach (ListViewItem item in list.Items)
								colours.Add(item.SubItems[1].BackColor.R + "," + item.SubItems[1].BackColor.B + "/" + item.SubItems[2].BackColor.R + "," + item.SubItems[2].BackColor.B);
							list.Items[4].Selected = true;
							Gui.Click(form, "Show Difference");
							foreach (Form open in Application.OpenForms)
								if (open is ViewCodeDlg)
								{
									strCode = open.Text + ": " + Gui.Find<TextBox>(open, null).Text;
									open.Close();
									break;
								}
							form.Close();
						});
					return Progress(form) || MainWindow.Continue(form);
				});
			});
			Assert.Equal(new List<string> { "Table|Categories||Only in SampleDB1|3|", "Table|Customers||Only in SampleDB1|3|", "Table|Orders|ORDERS|Same|3|0",
				"Table|Products||Only in SampleDB1|6|", "Table||Shippers|Only in ObjectCompareDB||0" }, rows);
			Assert.Equal(new List<string> { "255,187/255,255", "255,187/255,255", "255,255/255,255", "255,187/255,255", "255,255/187,187" }, colours);
			Assert.Equal("View Table Shippers (on ObjectCompareDB): CREATE TABLE Shippers (\n\tShipperID int NOT NULL,\n\tCompanyName nvarchar(40) NOT NULL\n)\nGO", strCode.Replace("\r", "").TrimEnd());
		}

		/// <summary>
		/// Case, line breaks and the width of white space do not count; white space where the other
		/// script has none does, as it makes a changed line in the diff.
		/// </summary>
		[Fact]
		public void TwoScriptsAreTheSameWhenOnlyCaseAndTheWidthOfWhiteSpaceDiffer()
		{
			Assert.True(ProjectDiffDlg.IsTwoSQLScriptStringSame("CREATE VIEW v\r\nAS\r\n\tSELECT a  FROM t\r\n", " create view V as select A from T"));
			Assert.False(ProjectDiffDlg.IsTwoSQLScriptStringSame("SELECT a FROM t", "SELECT a FROM t WHERE a > 0"));
			Assert.False(ProjectDiffDlg.IsTwoSQLScriptStringSame("SELECT a,b FROM t", "SELECT a, b FROM t"));
			Assert.False(ProjectDiffDlg.IsTwoSQLScriptStringSame("SELECT a FROM t", null));
		}

		/// <summary>
		/// Compare first checks that both sides are of one node type; the folder types (11 tables,
		/// 13 views, 15 stored procedures, 17 functions) each go to a project window of their own
		/// kind, with the project type of ProjectType.
		/// </summary>
		[Fact]
		public void CompareChecksTheNodeTypesAndEachFolderTypeListsItsOwnKind()
		{
			List<string> kinds = new List<string>();
			List<int> types = new List<int>();
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				MainWindow.Select(dlg, 1, "Tables");
				MainWindow.Select(dlg, 2, "Views");
				dlg.btnCompare_Click(null, EventArgs.Empty);
				foreach (string strFolder in new string[] { "Tables", "Views", "Stored Procedures", "User Defined Functions" })
				{
					MainWindow.Select(dlg, 1, strFolder);
					types.Add(dlg.m_nObject1NodeType);
				}
				foreach (string strMethod in new string[] { "GetTwoTableProjsDiff", "GetTwoViewProjsDiff", "GetTwoStoredProcedureProjsDiff", "GetTwoUserDefinedFuncsProjDiff" })
					Gui.Call(dlg, strMethod);
				dlg.Close();
			}, delegate(Form form)
			{
				if (form is ProjectDiffDlg)
				{
					List<string> rows = Rows(form);
					kinds.Add(((ProjectDiffDlg)form).m_nProjectType + ":" + rows.Count + " " + rows[rows.Count - 1].Split('|')[0]);
				}
				return Progress(form) || MainWindow.Continue(form);
			});
			Assert.Equal(new List<string> { "SQLDBCompare License", "Warning: The two selected comparing objects are of different types!",
				"Compare SampleDB1 with SampleDB2", "Compare SampleDB1 with SampleDB2", "Compare SampleDB1 with SampleDB2", "Compare SampleDB1 with SampleDB2" }, seen);
			Assert.Equal(new List<int> { 11, 13, 15, 17 }, types);
			Assert.Equal(new List<string> { "1:4 Table", "3:1 View", "2:2 Stored Procedure", "4:1 User Defined Function" }, kinds);
		}
	}
}
