/*
 * Drives the script diff the way the window program does and checks the HTML page it writes. Diff
 * writes both texts as UTF-7 files into a new temporary folder. When asked, it sets the "case" and
 * "indent" options to "no". It then runs DoDiff with two labels, reads the page, and deletes the
 * folder. If no page was written, it returns null. Row builds one expected table row, so each test
 * can look for exact cells. In these rows class C marks a changed pair, D a removed line and A an
 * added line. The "Total Difference" line sums the counts.
 */
using System.IO;
using System.Text;
using BestCommonObj;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// The script diff of the window program: two files written as the program writes them
	/// (UTF-7), options as GenerateDiffFileByUtilityDiff sets them, an HTML page out.
	/// </summary>
	public class DiffEngineTests
	{
		/// <summary>
		/// Returns null when DoDiff leaves no output file, which is the case when an input file is
		/// missing.
		/// </summary>
		static string Diff(string strText1, string strText2, bool bIgnoreCaseAndIndent)
		{
			// A random folder name keeps runs apart, and deleting the whole folder at the end
			// removes the inputs and the page together.
			string strDir = Path.Combine(Path.GetTempPath(), "DiffEngineTests-" + Path.GetRandomFileName());
			Directory.CreateDirectory(strDir);
			File.WriteAllText(Path.Combine(strDir, "Orders_1"), strText1, Encoding.UTF7);
			File.WriteAllText(Path.Combine(strDir, "Orders_2"), strText2, Encoding.UTF7);
			BestCommonObj.FileOptions options = new BestCommonObj.FileOptions();
			if (bIgnoreCaseAndIndent)
			{
				options.SetOption("case", "no");
				options.SetOption("indent", "no");
			}
			string strOut = Path.Combine(strDir, "out.html");
			// The labels go into the page's headers as they stand, so they must already be HTML,
			// as the &nbsp; entities show.
			new DiffEngine().DoDiff("$BE$T$", Path.Combine(strDir, "Orders_1"), "Table1: Orders (on DB_A&nbsp;&nbsp;2 Records)",
				Path.Combine(strDir, "Orders_2"), "Table2: Orders (on DB_B&nbsp;&nbsp;3 Records)", strOut, options);
			string strHtml = File.Exists(strOut) ? File.ReadAllText(strOut) : null;
			Directory.Delete(strDir, true);
			return strHtml;
		}

		/// <summary>
		/// Each cell's text is followed by a space before &lt;/td&gt;. The class argument is either
		/// empty or starts with a space, such as " class='C'".
		/// </summary>
		static string Row(string strLine1, string strLine2, string strClass1, string strClass2)
		{
			return "<tr><td width=50%" + strClass1 + ">" + strLine1 + " </td><td width=50%" + strClass2 + ">" + strLine2 + " </td></tr>";
		}

		[Fact]
		public void TwoTableScriptsGiveAPageWithTheLabelsAndTheChangedLineMarked()
		{
			// Only the [Total] line differs between the two scripts, so that pair is marked C and
			// the count is Changed=1.
			string strHtml = Diff("CREATE TABLE [dbo].[Orders] (\r\n\t[Id] [int] NOT NULL ,\r\n\t[Total] [money] NULL \r\n) ON [PRIMARY]\r\nGO\r\n",
				"CREATE TABLE [dbo].[Orders] (\r\n\t[Id] [int] NOT NULL ,\r\n\t[Total] [decimal](10, 2) NULL \r\n) ON [PRIMARY]\r\nGO\r\n", true);

			Assert.Contains("<code>Table1: Orders (on DB_A&nbsp;&nbsp;2 Records)</code>", strHtml);
			Assert.Contains("<code>Table2: Orders (on DB_B&nbsp;&nbsp;3 Records)</code>", strHtml);
			Assert.Contains(Row("\t[Id] [int] NOT NULL ,", "\t[Id] [int] NOT NULL ,", "", ""), strHtml);
			Assert.Contains(Row("\t[Total] [money] NULL ", "\t[Total] [decimal](10, 2) NULL ", " class='C'", " class='C'"), strHtml);
			Assert.Contains("Total Difference: Added=0  Changed=1  Removed=0", strHtml);
		}

		[Fact]
		public void MatchingIgnoresCaseAndIndentationOnlyWhenTheOptionsSayNo()
		{
			// With both options set to "no", "  from Orders" matches "FROM orders\t" and "select
			// Id" matches "SELECT ID", so the count is Changed=0. With the options left on, the
			// same two lines count as Changed=2.
			string strHtml = Diff("select Id\n  from Orders\n", "SELECT ID\nFROM orders\t\n", true);
			Assert.Contains(Row("  from Orders", "FROM orders\t", "", ""), strHtml);
			Assert.Contains("Added=0  Changed=0  Removed=0", strHtml);

			strHtml = Diff("select Id\n  from Orders\n", "SELECT ID\nFROM orders\t\n", false);
			Assert.Contains("Added=0  Changed=2  Removed=0", strHtml);
		}

		[Fact]
		public void UnmatchedRunsArePairedAsChangedAndTheRestIsDeletedOrAdded()
		{
			// A and D match. The unmatched run B, C against X pairs B with X as changed, and C is
			// left over as removed. E, after D, is added, so each count is 1.
			string strHtml = Diff("A\nB\nC\nD\n", "A\nX\nD\nE\n", false);
			Assert.Contains(Row("B", "X", " class='C'", " class='C'"), strHtml);
			Assert.Contains(Row("C", "", " class='D'", ""), strHtml);
			Assert.Contains(Row("D", "D", "", ""), strHtml);
			Assert.Contains(Row("", "E", "", " class='A'"), strHtml);
			Assert.Contains("Total Difference: Added=1  Changed=1  Removed=1", strHtml);
		}

		[Fact]
		public void LineTextIsHtmlEncoded()
		{
			// The second text is empty, so the one line counts as removed. In the page, <, & and >
			// become entities and the quote becomes &#39;.
			string strHtml = Diff("WHERE a < b & c > 'x' -- +1\n", "", false);
			Assert.Contains(Row("WHERE a &lt; b &amp; c &gt; &#39;x&#39; -- +1", "", " class='D'", ""), strHtml);
		}

		[Fact]
		public void AMissingInputFileGivesNoPage()
		{
			string strOut = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// Neither input file exists, so no page is written at the output path.
			new DiffEngine().DoDiff("$BE$T$", strOut + "_1", "1", strOut + "_2", "2", strOut, new BestCommonObj.FileOptions());
			Assert.False(File.Exists(strOut));
		}
	}
}
