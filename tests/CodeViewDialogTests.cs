using System.IO;
using System.Windows.Forms;
using BestCommonObj;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// The two viewers of 001: the difference page and the read-only SQL text.
	/// </summary>
	[Collection("Windows Forms")]
	public class CodeViewDialogTests
	{
		[Fact]
		public void ShowDiffDlgShowsThePageItIsGiven()
		{
			string strPage = Path.Combine(Path.GetTempPath(), "ShowDiffDlgTest.html");
			File.WriteAllText(strPage, "<html><body><pre>select OrderID from Orders</pre></body></html>");
			UiThread.Run(delegate
			{
				ShowDiffDlg dlg = new ShowDiffDlg("dbo.Orders", strPage);
				dlg.Show();
				Assert.Equal("Show Difference of dbo.Orders", dlg.Text);
				Assert.Contains("select OrderID from Orders", UiThread.Find<TextBox>(dlg).Text);
				dlg.Close();
			});
			File.Delete(strPage);
		}

		[Fact]
		public void ViewCodeDlgShowsTheTextReadOnly()
		{
			UiThread.Run(delegate
			{
				ViewCodeDlg dlg = new ViewCodeDlg();
				dlg.ViewString("dbo.V", "CREATE VIEW dbo.V AS\r\nSELECT 1 AS One");
				dlg.Show();
				TextBox box = UiThread.Find<TextBox>(dlg);
				Assert.Equal("View dbo.V", dlg.Text);
				Assert.Equal("CREATE VIEW dbo.V AS\r\nSELECT 1 AS One", box.Text);
				Assert.True(box.ReadOnly);
				dlg.Close();
			});
		}
	}
}
