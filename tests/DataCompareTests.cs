using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SQLDBCompareCmd;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// Table data compare, begun behind the licence check where the main window's dispatch goes on
	/// for two tables with "data" chosen: the column dialogs it opens, their scripts, the record
	/// counts and the data difference window.
	/// </summary>
	[Collection("Sample databases")]
	public class DataCompareTests
	{
		SampleServer m_server;
		string m_strDiff = null;
		string m_strReport = null;

		public DataCompareTests(SampleServer server)
		{
			m_server = server;
			server.Use();
		}

		/// <summary>
		/// Opens what the dispatch opens for two tables selected in the connected main window (the
		/// sides are labelled by database, as both servers have the same name), shown here
		/// modeless so the test can work it as a user does.
		/// </summary>
		Form OpenColumnDialog(CompareDatabaseOptionDlg dlg, string strTable1, string strTable2)
		{
			MainWindow.Select(dlg, 1, "Tables/" + strTable1);
			MainWindow.Select(dlg, 2, "Tables/" + strTable2);
			sqldmoTypeLib._Table table1 = (sqldmoTypeLib._Table)dlg.m_compareObj1;
			sqldmoTypeLib._Table table2 = (sqldmoTypeLib._Table)dlg.m_compareObj2;
			Form form;
			if (CompareDatabaseOptionDlg.IsTwoTableHasSameStructure(table1, table2))
				form = new ChooseTableColumnsToCompareDlg("SampleDB1", table1, "SampleDB2", table2);
			else
				form = new SelectColumnsFromTwoTablesDlg("SampleDB1", table1, "SampleDB2", table2);
			form.Show();
			return form;
		}

		static SyntaxColoredEditor.SyntaxColoredEditor Editor(Form form, int nSide)
		{
			return Gui.Find<SyntaxColoredEditor.SyntaxColoredEditor>(form, "syntaxColoredEditor" + nSide);
		}

		static ListViewItem Item(Form form, string strList, string strText)
		{
			foreach (ListViewItem item in Gui.Find<ListView>(form, strList).Items)
				if (item.Text == strText)
					return item;
			return null;
		}

		/// <summary>
		/// Answers Yes to the record-count question and keeps what the data difference window
		/// shows: its status bar and the page.
		/// </summary>
		bool AnswerYes(Form form)
		{
			if (form is TableDiffDlg)
			{
				m_strDiff = Gui.Find<StatusBar>(form, null).Text;
				m_strReport = Gui.Find<TextBox>(form, null).Text;
				return false;
			}
			return Gui.MessageText(form) != null && form.Text == "Information" && Gui.Click(form, "Yes");
		}

		[Fact]
		public void SameStructureTablesCompareThroughTheColumnChooser()
		{
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Form chooser = OpenColumnDialog(dlg, "Products", "Products");
				Assert.IsType<ChooseTableColumnsToCompareDlg>(chooser);
				Item(chooser, "listViewColumns", "Discontinued").Checked = false;
				Gui.Find<RadioButton>(chooser, "radioBtnUseSpecifiedOrder").Checked = true;
				Item(chooser, "listViewOrder", "ProductName").Checked = true;
				Editor(chooser, 1).TextContent = Editor(chooser, 1).TextContent.Replace("FROM Products\n", "FROM Products\nWHERE [UnitPrice] > 15\n");
				Gui.Click(chooser, "Check Syntax");
				Gui.Click(chooser, "Compare");
				chooser.Close();
				dlg.Close();
			}, f => MainWindow.Continue(f) || AnswerYes(f));
			Assert.Equal(new List<string> { "SQLDBCompare License", ": Syntax check Succeed!",
				"Information: There are 4 records in Products of SampleDB1 and 4 records in Products of SampleDB2. Do you want to continue data records comparison?",
				"Data Difference of Products" }, seen);
			Assert.Equal("Total Difference: Added=0  Changed=2  Removed=0    Records: 4 / 4", m_strDiff);
			Assert.Contains("<code>Table1: Products (on SampleDB1)</code></td><td width=50%><code>Table2: Products (on SampleDB2)</code>", m_strReport);
			Assert.Contains("<tr><td width=50%>1;Chai;1;18;</td><td width=50%>1;Chai;1;18;</td></tr>", m_strReport);
			Assert.Contains("<tr><td width=50% class='C'>2;Chang;1;19;</td><td width=50% class='C'>2;Chang;1;19.5;</td></tr>", m_strReport);
			Assert.Contains("<tr><td width=50% class='C'>5;Chef Anton&#39;s Gumbo Mix;2;21.35;</td><td width=50% class='C'>7;Sir Rodney&#39;s Marmalade;3;81;</td></tr>", m_strReport);
		}

		[Fact]
		public void DifferentStructureTablesCompareThroughTheTwoTableSelector()
		{
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Form selector = OpenColumnDialog(dlg, "Customers", "Customers");
				Assert.IsType<SelectColumnsFromTwoTablesDlg>(selector);
				Item(selector, "listViewColumns2", "Email").Checked = false;
				Editor(selector, 1).TextContent = Editor(selector, 1).TextContent.Replace("FROM Customers\n", "FROM Customers\nWHERE [CustomerID] <> 2\n");
				Gui.Click(selector, "btnCheckSyntax1");
				Gui.Click(selector, "btnCheckSyntax2");
				Gui.Click(selector, "Compare");
				selector.Close();
				dlg.Close();
			}, f => MainWindow.Continue(f) || AnswerYes(f));
			Assert.Equal(new List<string> { "SQLDBCompare License", ": Syntax check Succeed!", ": Syntax check Succeed!",
				"Information: There are 2 records in Customers of SampleDB1 and 3 records in Customers of SampleDB2. Do you want to continue data records comparison?",
				"Data Difference of Customers" }, seen);
			Assert.Equal("Total Difference: Added=1  Changed=0  Removed=0    Records: 2 / 3", m_strDiff);
			Assert.Contains("<tr><td width=50%> </td><td width=50% class='A'>2;Around the Horn;Thomas Hardy;(171) 555-7788;</td></tr>", m_strReport);
		}

		/// <summary>
		/// Before comparing, the column chooser counts the records each script selects: none on
		/// both sides ends there; otherwise the user is asked to go on. A script with a join is
		/// not counted, asks nothing, and the window is titled "Jointed Tables".
		/// </summary>
		[Theory]
		[InlineData("Orders", "WHERE [Freight] > 1000\n", "Yes", "Information: Both tables do not have any records.")]
		[InlineData("Orders", "", "No", "Information: There are 3 records in Orders of SampleDB1 and 3 records in Orders of SampleDB2. Do you want to continue data records comparison?")]
		[InlineData("Orders", "JOIN Categories ON Categories.CategoryID = Orders.CustomerID\n", "Yes", "Data Difference of Jointed Tables")]
		public void RecordCountsDecideWhetherToCompare(string strTable, string strCondition, string strAnswer, string strSeen)
		{
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Form chooser = OpenColumnDialog(dlg, strTable, strTable);
				Editor(chooser, 1).TextContent = Editor(chooser, 1).TextContent.Replace("FROM " + strTable + "\n", "FROM " + strTable + "\n" + strCondition);
				Gui.Click(chooser, "Compare");
				chooser.Close();
				dlg.Close();
			}, f => MainWindow.Continue(f) || (Gui.MessageText(f) != null && Gui.Click(f, strAnswer)));
			Assert.Equal(new List<string> { "SQLDBCompare License", strSeen }, seen);
		}

		/// <summary>
		/// Over 10000 records on either side the user is asked to narrow the search; Yes goes back
		/// to the script.
		/// </summary>
		[Fact]
		public void OverTenThousandRecordsAsksToNarrowTheSearch()
		{
			string strFile = Path.Combine(m_server.Folder, "BigDB.db");
			File.WriteAllBytes(strFile, new byte[0]);
			try
			{
				Assert.NotNull(new StaticData(m_server.Server, SampleServer.Login, SampleServer.Password, "BigDB", false).ExecuteSQLStatement(
					"CREATE TABLE Big (n int); WITH RECURSIVE c(n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM c WHERE n < 10001) INSERT INTO Big SELECT n FROM c"));
				List<string> seen = Gui.Run(delegate
				{
					CompareDatabaseOptionDlg dlg = MainWindow.Open();
					MainWindow.Connect(dlg, 1, m_server.Server, SampleServer.Password, "BigDB");
					MainWindow.Connect(dlg, 2, m_server.Server, SampleServer.Password, "BigDB");
					MainWindow.Select(dlg, 1, "Tables/Big");
					sqldmoTypeLib._Table table = (sqldmoTypeLib._Table)dlg.m_compareObj1;
					ChooseTableColumnsToCompareDlg chooser = new ChooseTableColumnsToCompareDlg("BigDB", table, "BigDB", table);
					chooser.Show();
					Gui.Click(chooser, "Compare");
					chooser.Close();
					dlg.Close();
				}, f => MainWindow.Continue(f) || (Gui.MessageText(f) != null && Gui.Click(f, "Yes")));
				Assert.Equal(new List<string> { "SQLDBCompare License", "Information: There are 10001 records in Big of BigDB and 10001 records in Big of BigDB."
					+ " Comparing a lot of record in two tables is a very slow process.  Do you want to narrow down the number of records in the comparing table by modifying the search criteria?" }, seen);
			}
			finally
			{
				File.Delete(strFile);
			}
		}

		/// <summary>
		/// The chooser's script: the checked columns in list order, FROM table 1, and the ORDER BY
		/// of the chosen index or of the checked sortable columns in list order (text columns
		/// cannot be sorted); each script it builds passes the check on the stand-in.
		/// </summary>
		[Fact]
		public void ChooserScriptFollowsColumnsIndexAndSortOrder()
		{
			List<string> scripts = new List<string>();
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Form chooser = OpenColumnDialog(dlg, "Categories", "Categories");
				Action keep = delegate
				{
					string strMsg;
					string strScript = Editor(chooser, 1).TextContent;
					Assert.True(ChooseTableColumnsToCompareDlg.IsValidGenericSQL(strScript, out strMsg), strMsg);
					scripts.Add(strScript);
				};
				keep();
				Gui.Find<ListView>(chooser, "listViewColumns").Items[0].Selected = true;
				Gui.Click(chooser, "btnColMoveDown");
				Item(chooser, "listViewColumns", "Description").Checked = false;
				keep();
				Gui.Find<RadioButton>(chooser, "radioBtnUseSpecifiedOrder").Checked = true;
				ListView order = Gui.Find<ListView>(chooser, "listViewOrder");
				scripts.Add(order.Items.Count.ToString());
				Item(chooser, "listViewOrder", "CategoryName").Checked = true;
				Item(chooser, "listViewOrder", "CategoryID").Checked = true;
				keep();
				Item(chooser, "listViewOrder", "CategoryName").Selected = true;
				Gui.Click(chooser, "btnMoveUpSortCol");
				keep();
				chooser.Close();
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<string> {
				"SELECT [CategoryID],\n       [CategoryName],\n       [Description]\nFROM Categories\nORDER BY [CategoryID] ASC",
				"SELECT [CategoryName],\n       [CategoryID]\nFROM Categories\nORDER BY [CategoryID] ASC",
				"2",
				"SELECT [CategoryName],\n       [CategoryID]\nFROM Categories\nORDER BY [CategoryID], [CategoryName]",
				"SELECT [CategoryName],\n       [CategoryID]\nFROM Categories\nORDER BY [CategoryName], [CategoryID]" }, scripts);
		}

		/// <summary>
		/// The two-table selector builds each side's script from its own table, in the order of its
		/// index, and checks it on its own database.
		/// </summary>
		[Fact]
		public void SelectorBuildsAndChecksEachSideOnItsOwnTable()
		{
			string strSQL1 = null, strSQL2 = null, strMsg = null;
			bool bOn1 = true, bOn2 = false;
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Form selector = OpenColumnDialog(dlg, "Products", "Customers");
				strSQL1 = Editor(selector, 1).TextContent;
				strSQL2 = Editor(selector, 2).TextContent;
				bOn1 = SelectColumnsFromTwoTablesDlg.IsValidGenericSQL(strSQL2, out strMsg, true);
				bOn2 = SelectColumnsFromTwoTablesDlg.IsValidGenericSQL(strSQL2, out strMsg, false);
				selector.Close();
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal("SELECT [ProductID],\n       [ProductName],\n       [CategoryID],\n       [UnitPrice],\n       [Discontinued]\nFROM Products\nORDER BY [UnitPrice] DESC", strSQL1);
			Assert.Equal("SELECT [CustomerID],\n       [CompanyName],\n       [ContactName],\n       [Phone],\n       [Email]\nFROM Customers\nORDER BY [CustomerID] ASC", strSQL2);
			Assert.False(bOn1);
			Assert.True(bOn2);
			Assert.Equal("Syntax check Succeed!", strMsg);
		}

		/// <summary>
		/// A script that does not parse is refused by Check Syntax and by Compare, before anything
		/// is counted.
		/// </summary>
		[Fact]
		public void BadScriptIsRefusedBeforeCounting()
		{
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Form chooser = OpenColumnDialog(dlg, "Orders", "Orders");
				Editor(chooser, 1).TextContent += " WHERE";
				Gui.Click(chooser, "Check Syntax");
				Gui.Click(chooser, "Compare");
				chooser.Close();
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<string> { "SQLDBCompare License", ": near \"WHERE\": syntax error", "Syntax Error: near \"WHERE\": syntax error" }, seen);
		}

		/// <summary>
		/// The count takes the script's condition, from "where" up to "order by", lower-cased, to
		/// the named table; a count that fails is told and gives -1.
		/// </summary>
		[Fact]
		public void RecordCountTakesTheWhereClauseOfTheScript()
		{
			List<int> counts = new List<int>();
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				foreach (string strSQL in new string[] {
					"SELECT * FROM Products WHERE UnitPrice > 20 ORDER BY ProductID",
					"select [ProductName] from Products where [ProductID] < 3",
					"SELECT * FROM Products ORDER BY ProductID",
					"SELECT * FROM Orders WHERE NoSuch = 1" })
					counts.Add(CompareDatabaseOptionDlg.GetRecordCountFromTableAndScript("Products", strSQL, CompareDatabaseOptionDlg.m_SQLDatabase1));
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<int> { 2, 2, 6, -1 }, counts);
			Assert.StartsWith("Error: Exception caught while Count Record GetRecordCountFromTableAndScript.  Reason=", seen[1]);
			Assert.EndsWith("no such column: nosuch", seen[1]);
		}

		/// <summary>
		/// The data difference window is shown only for results to compare: a query that fails,
		/// or two empty results, are told and give false.
		/// </summary>
		[Fact]
		public void DataDifferenceRefusesFailedQueriesAndEmptyResults()
		{
			List<bool> results = new List<bool>();
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				TableDiffDlg diff = new TableDiffDlg("Orders", "Orders", "Orders");
				results.Add(diff.SendQueryStrings("Orders", "SampleDB1", "SELECT * FROM Orders", "Orders", "SampleDB2", "SELECT NoSuch FROM Orders"));
				results.Add(diff.SendQueryStrings("Orders", "SampleDB1", "SELECT * FROM Orders WHERE 1 = 0", "Orders", "SampleDB2", "SELECT * FROM Orders WHERE 1 = 0"));
				diff.Dispose();
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<bool> { false, false }, results);
			Assert.Equal(new List<string> { "SQLDBCompare License", "Error: The querying result(s) is (are) null.  Please check the defined SQL statements!",
				"Information: Both tables do not have any records." }, seen);
		}
	}
}
