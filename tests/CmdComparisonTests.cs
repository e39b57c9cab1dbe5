using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SQLDBCompareCmd;
using SqlServerStandIn;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// Tests that use the SQL Server stand-in: they share the process-wide SQLDBCOMPARE_DATA and
	/// the command-line program's statics, so they run alone, one after the other.
	/// </summary>
	[CollectionDefinition("SQL Server stand-in", DisableParallelization = true)]
	public class StandInCollection : ICollectionFixture<StandInServer>
	{
	}

	/// <summary>
	/// The listener on a free port over a temporary data folder holding the login "sa" and two
	/// databases with a table T that differs in one changed, one removed and one added row.
	/// </summary>
	public class StandInServer : IDisposable
	{
		/// <summary>
		/// A fresh GUID in the folder name keeps each fixture's databases apart from any earlier
		/// run's.
		/// </summary>
		public string Folder = Path.Combine(Path.GetTempPath(), "sdc-data-" + Guid.NewGuid().ToString("N"));
		public Listener Listener = new Listener(0);

		public StandInServer()
		{
			Directory.CreateDirectory(Folder);
			// Set before the listener starts and before StaticData connects, so that
			// Storage.DataFolder resolves to this folder.
			Environment.SetEnvironmentVariable("SQLDBCOMPARE_DATA", Folder);
			// Logins are matched without regard to case and passwords exactly, so Config's "SA"
			// for the second server is accepted.
			File.WriteAllText(Path.Combine(Folder, "logins.txt"), "sa secret\n");
			// The empty files are enough for ListDatabases to find the databases; the CREATE TABLE
			// below fills them.
			File.WriteAllBytes(Path.Combine(Folder, "Db1.db"), new byte[0]);
			File.WriteAllBytes(Path.Combine(Folder, "Db2.db"), new byte[0]);
			Listener.Start();
			// Against Db1, Db2 changes row 2 to 'TWO', lacks row 3 and adds row 5. The text 'three
			// <3>' shows whether the report escapes HTML.
			Assert.NotNull(new StaticData(Server, "sa", "secret", "Db1", false).ExecuteSQLStatement(
				"CREATE TABLE T (id int, name varchar(20)); INSERT INTO T VALUES (1, 'one'), (2, 'two'), (3, 'three <3>'), (4, 'four')"));
			Assert.NotNull(new StaticData(Server, "sa", "secret", "Db2", false).ExecuteSQLStatement(
				"CREATE TABLE T (id int, name varchar(20)); INSERT INTO T VALUES (1, 'one'), (2, 'TWO'), (4, 'four'), (5, 'five')"));
		}

		public string Server
		{
			// The listener is built with port 0, and its Port is read here to give the "host,port"
			// form.
			get { return "127.0.0.1," + Listener.Port; }
		}

		public void Dispose()
		{
			Listener.Stop();
			// Cleared before the folder is deleted so that no later code resolves to a folder that
			// no longer exists.
			Environment.SetEnvironmentVariable("SQLDBCOMPARE_DATA", null);
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>
	/// The command-line program's comparison, begun behind its licence check: QueryDatabases with
	/// the configuration set as Main sets it.
	/// </summary>
	[Collection("SQL Server stand-in")]
	public class CmdComparisonTests : IDisposable
	{
		static readonly Type Main = typeof(StaticData).Assembly.GetType("SQLDBCompareCmd.SQLDBCompareCmdMain");
		const string Query = "SELECT id, name FROM T ORDER BY id";
		/// <summary>
		/// From the fixture rows: added 5, changed 2, removed 3, and each query returns four rows
		/// (1 to 4 in Db1; 1, 2, 4, 5 in Db2).
		/// </summary>
		const string Totals = "Total Difference: Added=1  Changed=1  Removed=1\nRecord Number in the first Query is 4.\nRecord Number in the second Query is 4.\n";

		StandInServer m_server;
		string m_strReport = Path.Combine(Path.GetTempPath(), "sdc-report-" + Guid.NewGuid().ToString("N") + ".html");

		public CmdComparisonTests(StandInServer server)
		{
			m_server = server;
			Environment.SetEnvironmentVariable("SQLDBCOMPARE_DATA", server.Folder);
			// Static lists that would otherwise still hold the rows of an earlier test.
			CmpList(1).Clear();
			CmpList(2).Clear();
		}

		public void Dispose()
		{
			File.Delete(m_strReport);
			// VerboseOffPrintsOnlyTheResult turns the flag off; this puts it back to true for the
			// tests that follow.
			Main.GetField("m_bVerboseMode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		}

		static ArrayList CmpList(int n)
		{
			return (ArrayList)Main.GetField("m_cmpArrayList" + n).GetValue(null);
		}

		SQLDBCmpCfg Config()
		{
			SQLDBCmpCfg cfg = new SQLDBCmpCfg();
			cfg.m_Server1 = new SQLServerConfig();
			cfg.m_Server1.strServerName = m_server.Server;
			cfg.m_Server1.strUserName = "sa";
			// Stored encrypted, as a saved configuration holds it; one failure case replaces this
			// with plain text.
			cfg.m_Server1.strPassword = BestCommonObj.Encrypter.EncryptString("secret");
			cfg.m_Server1.strDatabase = "Db1";
			cfg.m_Server2 = new SQLServerConfig();
			// A different host name, upper-case login and lower-case database name check that both
			// are matched without regard to case.
			cfg.m_Server2.strServerName = "localhost," + m_server.Listener.Port;
			cfg.m_Server2.strUserName = "SA";
			cfg.m_Server2.strPassword = BestCommonObj.Encrypter.EncryptString("secret");
			cfg.m_Server2.strDatabase = "db2";
			cfg.strSQL1 = Query;
			cfg.strSQL2 = Query;
			cfg.strOutputFile = m_strReport;
			return cfg;
		}

		/// <summary>Runs QueryDatabases and returns what it printed, without the progress dots' lines.</summary>
		static string QueryDatabases(SQLDBCmpCfg cfg)
		{
			Main.GetField("m_sqlDBCmpCfg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, cfg);
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				Main.GetMethod("QueryDatabases", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
			}
			finally
			{
				Console.SetOut(console);
			}
			// Drops lines made only of progress dots but keeps empty ones: "...." goes, "" and
			// "Total Difference: ..." stay.
			return string.Join("\n", output.ToString().Replace("\r", "").Split('\n').Where(l => l.Length == 0 || l.Trim('.').Length > 0));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ComparisonWithDetailPrintsTotalsAndWritesTheReport(bool bShowDiffOnly)
		{
			SQLDBCmpCfg cfg = Config();
			cfg.bShowDetail = true;
			cfg.bShowDiffOnly = bShowDiffOnly;
			string output = QueryDatabases(cfg);
			Assert.Contains("Start querying databases using defined SQL statements.", output);
			Assert.Contains(Totals, output);
			Assert.Contains("The comparing result is located in file " + m_strReport + ".", output);
			string report = File.ReadAllText(m_strReport);
			Assert.Contains("<tr><td width=50% class='C'>2;two;</td><td width=50% class='C'>2;TWO;</td></tr>", report);
			Assert.Contains("<tr><td width=50% class='D'>3;three &lt;3&gt;;</td><td width=50%></td></tr>", report);
			Assert.Contains("<tr><td width=50%></td><td width=50% class='A'>5;five;</td></tr>", report);
			Assert.Equal(!bShowDiffOnly, report.Contains("<tr><td width=50%>1;one;</td><td width=50%>1;one;</td></tr>"));
		}

		[Fact]
		public void ComparisonWithoutDetailLeavesNoReport()
		{
			// Without detail no report should appear, not even in the program's own folder, so its
			// file list must be the same afterwards.
			string[] before = Directory.GetFiles(Application.StartupPath);
			string output = QueryDatabases(Config());
			Assert.Contains(Totals, output);
			Assert.DoesNotContain("The comparing result is located in file", output);
			Assert.False(File.Exists(m_strReport));
			Assert.Equal(before, Directory.GetFiles(Application.StartupPath));
		}

		[Fact]
		public void VerboseOffPrintsOnlyTheResult()
		{
			Main.GetField("m_bVerboseMode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
			// Trimming the newlines at both ends and adding one back lets the output be compared
			// exactly with Totals.
			Assert.Equal(Totals, QueryDatabases(Config()).Trim('\n') + "\n");
		}

		[Theory]
		[InlineData("SELECT id, nosuch FROM T", "secret")]
		[InlineData(Query, "wrong")]
		public void FailedQueryOrLoginIsReported(string strSQL2, string strPassword)
		{
			SQLDBCmpCfg cfg = Config();
			cfg.strSQL2 = strSQL2;
			cfg.m_Server2.strPassword = BestCommonObj.Encrypter.EncryptString(strPassword);
			string output = QueryDatabases(cfg);
			// A missing column or a refused password leaves a query result null, so no totals are
			// printed.
			Assert.Contains("The querying result(s) is (are) null.  Please check the defined SQL statements!", output);
			Assert.DoesNotContain("Total Difference", output);
		}

		/// <summary>
		/// A failure once the progress dots have started, a stored password that was never
		/// encrypted or a report that cannot be written, is reported and the dots stop.
		/// </summary>
		[Theory]
		[InlineData("secret", "report.html")]
		[InlineData(null, "no-such-folder/report.html")]
		public void FailureIsReportedAndTheProgressDotsStop(string strPassword1, string strReport)
		{
			SQLDBCmpCfg cfg = Config();
			// With "secret" the password was never encrypted; with null it stays valid and the
			// report path's missing folder makes the failure instead.
			cfg.m_Server1.strPassword = strPassword1 ?? cfg.m_Server1.strPassword;
			cfg.bShowDetail = true;
			cfg.strOutputFile = Path.Combine(m_server.Folder, strReport);
			string output = QueryDatabases(cfg);
			Assert.Contains("Exception caught in QueryDatabases. Reason=", output);
			Assert.DoesNotContain("Total Difference", output);
			TextWriter console = Console.Out;
			StringWriter after = new StringWriter();
			Console.SetOut(after);
			// Output gathered over 1.5 seconds after the failure must be empty, showing that the
			// progress dots have stopped.
			System.Threading.Thread.Sleep(1500);
			Console.SetOut(console);
			Assert.Equal("", after.ToString());
		}

		/// <summary>
		/// DetailReport pairs the two row lists in order; these cases take the branches the
		/// comparison above does not: rows skipped in the second list, rows left in the first.
		/// </summary>
		[Theory]
		[InlineData("a,c", "a,b,c", "<tr><td width=50%> </td><td width=50% class='A'>b</td></tr>", 1, 0, 0)]
		[InlineData("a,b", "a", "<tr><td width=50% class='D'>b</td><td width=50%> </td></tr>", 0, 0, 1)]
		[InlineData("a,<b&>", "a,<c>", "<tr><td width=50% class='C'>&lt;b&amp;&gt;</td><td width=50% class='C'>&lt;c&gt;</td></tr>", 0, 1, 0)]
		public void DetailReportPairsRows(string strRows1, string strRows2, string strLine, int nAdded, int nChanged, int nRemoved)
		{
			// ExportReport reads these static lists directly, so no database is queried. For "a,c"
			// against "a,b,c" only b is counted as added.
			CmpList(1).AddRange(strRows1.Split(','));
			CmpList(2).AddRange(strRows2.Split(','));
			CompareResults results = new DetailReport(m_strReport, true, "").ExportReport("1", "2");
			Assert.Equal(new[] { nAdded, nChanged, nRemoved }, new[] { results.nAdded, results.nChanged, results.nRemoved });
			string report = File.ReadAllText(m_strReport);
			Assert.Contains(strLine, report);
			// The equal row a must not be written to the report; the test passes true as the
			// second DetailReport argument.
			Assert.DoesNotContain(">a<", report);
		}
	}
}
