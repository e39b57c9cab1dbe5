using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SqlServerStandIn;
using Xunit;

namespace SQLDBCompare.Tests
{
	[CollectionDefinition("Sample databases", DisableParallelization = true)]
	public class SampleCollection : ICollectionFixture<SampleServer>
	{
	}

	/// <summary>
	/// The README's sample pair of databases (stubs/SqlServer/samples) in a temporary data folder,
	/// with the login "sa", served by the listener on a free port.
	/// </summary>
	public class SampleServer : IDisposable
	{
		public const string Login = "sa";
		public const string Password = "Passw0rd";
		public string Folder = Path.Combine(Path.GetTempPath(), "sdc-samples-" + Guid.NewGuid().ToString("N"));
		public Listener Listener = new Listener(0);

		public SampleServer()
		{
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("SQLDBCOMPARE_DATA", Folder);
			File.WriteAllText(Path.Combine(Folder, "logins.txt"), Login + " " + Password + "\n");
			string strSamples = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(strSamples, "stubs/SqlServer/samples")))
				strSamples = Path.GetDirectoryName(strSamples);
			strSamples = Path.Combine(strSamples, "stubs/SqlServer/samples");
			MethodInfo create = typeof(Listener).GetMethod("Create", BindingFlags.NonPublic | BindingFlags.Static);
			foreach (string strDatabase in new string[] { "SampleDB1", "SampleDB2" })
				Assert.Equal(0, create.Invoke(null, new object[] { strDatabase, new string[] { "create", strDatabase, Path.Combine(strSamples, strDatabase + ".sql") } }));
			Listener.Start();
		}

		public string Server
		{
			get { return "127.0.0.1," + Listener.Port; }
		}

		/// <summary>
		/// Each test starts on these databases with no product key in the tests' registry, as on a
		/// first run.
		/// </summary>
		public void Use()
		{
			Environment.SetEnvironmentVariable("SQLDBCOMPARE_DATA", Folder);
			Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\ElteBex\\SQLDBCompare", false);
		}

		public void Dispose()
		{
			Listener.Stop();
			Environment.SetEnvironmentVariable("SQLDBCOMPARE_DATA", null);
			Directory.Delete(Folder, true);
		}
	}

	/// <summary>
	/// The window program's main window, opened and connected as a user does it. Call these on the
	/// Gui thread.
	/// </summary>
	static class MainWindow
	{
		/// <summary>Answers the licence dialog the window opens as it starts: Continue.</summary>
		public static bool Continue(Form form)
		{
			return form is LicenseInfoDlg && Gui.Click(form, "Continue");
		}

		public static CompareDatabaseOptionDlg Open()
		{
			CompareDatabaseOptionDlg dlg = new CompareDatabaseOptionDlg();
			dlg.Show();
			return dlg;
		}

		/// <summary>
		/// Opens the window with side 1 on SampleDB1 and side 2 on SampleDB2 of the sample server,
		/// both trees filled.
		/// </summary>
		public static CompareDatabaseOptionDlg OpenConnected(SampleServer server)
		{
			CompareDatabaseOptionDlg dlg = Open();
			Connect(dlg, 1, server.Server, SampleServer.Password, "SampleDB1");
			Connect(dlg, 2, server.Server, SampleServer.Password, "SampleDB2");
			return dlg;
		}

		/// <summary>
		/// Types the server and login of one side, drops its database list down and picks the
		/// database, which connects and fills that side's tree.
		/// </summary>
		public static void Connect(CompareDatabaseOptionDlg dlg, int nSide, string strServer, string strPassword, string strDatabase)
		{
			Control("comboBoxServer", nSide).Text = strServer;
			Control("textBoxUsername", nSide).Text = SampleServer.Login;
			Control("textBoxPassword", nSide).Text = strPassword;
			Gui.Call(dlg, "comboBoxDatabaseName" + nSide + "_DropDown", null, EventArgs.Empty);
			ComboBox databases = (ComboBox)Control("comboBoxDatabaseName", nSide);
			databases.SelectedIndex = databases.Items.IndexOf(strDatabase);
		}

		/// <summary>The side's own control among the window's static ones, e.g. comboBoxServer1.</summary>
		public static Control Control(string strName, int nSide)
		{
			return (Control)typeof(CompareDatabaseOptionDlg).GetField(strName + nSide).GetValue(null);
		}

		public static TreeView Tree(CompareDatabaseOptionDlg dlg, int nSide)
		{
			return nSide == 1 ? dlg.treeViewDatabase1 : dlg.treeViewDatabase2;
		}

		/// <summary>Selects a node of one side's tree by its path, e.g. "Tables/Products".</summary>
		public static void Select(CompareDatabaseOptionDlg dlg, int nSide, string strPath)
		{
			TreeNode node = Tree(dlg, nSide).Nodes[0];
			if (strPath.Length > 0)
			{
				foreach (string strName in strPath.Split('/'))
				{
					TreeNode child = null;
					foreach (TreeNode n in node.Nodes)
						if (n.Text == strName)
							child = n;
					node = child;
				}
			}
			Tree(dlg, nSide).SelectedNode = node;
		}
	}
}
