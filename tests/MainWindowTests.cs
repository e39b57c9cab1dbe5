using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// The window program's main window: starting, connecting and browsing, as a user does it on
	/// the sample databases.
	/// </summary>
	[Collection("Sample databases")]
	public class MainWindowTests
	{
		SampleServer m_server;

		public MainWindowTests(SampleServer server)
		{
			m_server = server;
			server.Use();
		}

		[Fact]
		public void StartsWithTheLicenceDialogUnlicensedAndFillsTheTreesOnConnecting()
		{
			string strTitle = null;
			List<string> trees = new List<string>();
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				strTitle = dlg.Text;
				foreach (int nSide in new int[] { 1, 2 })
					foreach (TreeNode folder in MainWindow.Tree(dlg, nSide).Nodes[0].Nodes)
						trees.Add(folder.Text + ":" + folder.Nodes.Count);
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal("SQLDBCompare - Not Licensed", strTitle);
			Assert.Equal(new List<string> { "SQLDBCompare License" }, seen);
			Assert.Equal(new List<string> { "Stored Procedures:2", "Tables:4", "User Defined Functions:1", "Views:1",
				"Stored Procedures:2", "Tables:4", "User Defined Functions:1", "Views:1" }, trees);
		}
	}
}
