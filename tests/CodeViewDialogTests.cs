using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BestCommonObj;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// The two viewers of 001: the difference page and the read-only SQL text.
	/// </summary>
	public class CodeViewDialogTests
	{
		[Fact]
		public void ShowDiffDlgShowsThePageItIsGiven()
		{
			string strPage = Path.Combine(Path.GetTempPath(), "ShowDiffDlgTest.html");
			File.WriteAllText(strPage, "<html><body><pre>select OrderID from Orders</pre></body></html>");
			Gui.Run(delegate
			{
				ShowDiffDlg dlg = new ShowDiffDlg("dbo.Orders", strPage);
				dlg.Show();
				Assert.Equal("Show Difference of dbo.Orders", dlg.Text);
				Assert.Contains("select OrderID from Orders", Gui.Find<TextBox>(dlg, null).Text);
				dlg.Close();
			});
			File.Delete(strPage);
		}

		/// <summary>
		/// Colouring loads the language resource by its exact name; a failure shows a message.
		/// </summary>
		[Fact]
		public void ViewCodeDlgShowsTheTextReadOnly()
		{
			List<string> messages = Gui.Run(delegate
			{
				ViewCodeDlg dlg = new ViewCodeDlg();
				dlg.ViewString("dbo.V", "CREATE VIEW dbo.V AS\r\nSELECT 1 AS One");
				dlg.ColorSyntaxContent(true);
				dlg.Show();
				TextBox box = Gui.Find<TextBox>(dlg, null);
				Assert.Equal("View dbo.V", dlg.Text);
				Assert.Equal("CREATE VIEW dbo.V AS\r\nSELECT 1 AS One", box.Text);
				Assert.True(box.ReadOnly);
				dlg.Close();
			});
			Assert.Empty(messages);
		}
	}
}
