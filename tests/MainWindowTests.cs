/*
 * Drives the comparison program's main dialog as a user would, against the shared sample server.
 * Each test opens the dialog inside Gui.Run, acts on it and closes it. It also hands Gui.Run an
 * answer function that decides each modal form as it appears. The list Gui.Run returns is compared
 * with the titles and message texts the test expects, so the order of dialogs is part of every
 * assertion. MainWindow.Open and OpenConnected build the dialog, Select and Connect pick tree
 * nodes and databases, and Gui.Call reaches private handlers by name. Files go to a per-instance
 * temporary folder, and the recent-files registry key is seeded and read back directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BestCommonObj;
using Microsoft.Win32;
using SQLDBCompareCmd;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// The window program's main window: starting, connecting and browsing, as a user does it on
	/// the sample databases.
	/// </summary>
	[Collection("Sample databases")]
	public class MainWindowTests : IDisposable
	{
		/// <summary>
		/// Registry key under the current user that holds the recent-files menu as values File_0,
		/// File_1 and so on.
		/// </summary>
		const string RecentFiles = "Software\\ElteBex\\SQLDBCompare\\Recently Used Files";

		/// <summary>
		/// Shared sample server from the collection fixture; its Server name, with the static Login
		/// and Password, fills the connection boxes.
		/// </summary>
		SampleServer m_server;
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own folder; the GUID
		/// in "N" form is 32 hex digits with no hyphens.
		/// </summary>
		string m_strFolder = Path.Combine(Path.GetTempPath(), "sdc-window-" + Guid.NewGuid().ToString("N"));

		public MainWindowTests(SampleServer server)
		{
			m_server = server;
			server.Use();
			Directory.CreateDirectory(m_strFolder);
		}

		public void Dispose()
		{
			// Deleted recursively, so the config files, the viewer script and its output all go
			// with the folder, even when the test failed.
			Directory.Delete(m_strFolder, true);
		}

		[Fact]
		public void StartsWithTheLicenceDialogUnlicensedAndFillsTheTreesOnConnecting()
		{
			string strTitle = null;
			List<string> trees = new List<string>();
			List<string> lists = new List<string>();
			// The expected seen list shows the licence dialog is the only form shown. The trees
			// are read inside the body because the dialog is closed before Gui.Run returns.
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				strTitle = dlg.Text;
				foreach (int nSide in new int[] { 1, 2 })
				{
					// The root's children are the object folders, and each count is the number of
					// objects in it; Tables:4 means four sample tables on each side.
					foreach (TreeNode folder in MainWindow.Tree(dlg, nSide).Nodes[0].Nodes)
						trees.Add(folder.Text + ":" + folder.Nodes.Count);
					// Both drop-downs are read per side, which is why the expected list repeats
					// (local), SampleDB1, SampleDB2 once for each side.
					foreach (string strName in new string[] { "comboBoxServer", "comboBoxDatabaseName" })
						foreach (object item in ((ComboBox)MainWindow.Control(strName, nSide)).Items)
							lists.Add(item.ToString());
				}
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal("SQLDBCompare - Not Licensed", strTitle);
			Assert.Equal(new List<string> { "SQLDBCompare License" }, seen);
			Assert.Equal(new List<string> { "Stored Procedures:2", "Tables:4", "User Defined Functions:1", "Views:1",
				"Stored Procedures:2", "Tables:4", "User Defined Functions:1", "Views:1" }, trees);
			Assert.Equal(new List<string> { "(local)", "SampleDB1", "SampleDB2", "(local)", "SampleDB1", "SampleDB2" }, lists);
		}

		[Fact]
		public void SelectingANodeFillsTheTypeAndNameBoxes()
		{
			List<string> boxes = new List<string>();
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				// Paths are written folder/object as in the tree text. A folder alone selects the
				// folder node, which puts the folder name in both boxes, as the expected "Stored
				// Procedures" twice shows.
				MainWindow.Select(dlg, 1, "Tables/Products");
				MainWindow.Select(dlg, 2, "Stored Procedures");
				foreach (string strName in new string[] { "labelObjectType1", "textBoxCompareObjName1", "labelObjectType2", "textBoxCompareObjName2" })
					boxes.Add(Gui.Find<Control>(dlg, strName).Text);
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<string> { "Table", "Products", "Stored Procedures", "Stored Procedures" }, boxes);
		}

		[Fact]
		public void RefreshKeepsTheChoicesAndReloadsTheTrees()
		{
			bool bReloaded = false;
			List<string> kept = new List<string>();
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				MainWindow.Select(dlg, 1, "Tables/Products");
				// The old roots are kept so that reference inequality after the refresh proves the
				// trees were rebuilt, not left in place.
				TreeNode root1 = dlg.treeViewDatabase1.Nodes[0];
				TreeNode root2 = dlg.treeViewDatabase2.Nodes[0];
				Gui.Call(dlg, "btnRefresh_Click", null, EventArgs.Empty);
				// Nodes[1] is the Tables folder, second after Stored Procedures, so four children
				// means the tables were loaded again.
				bReloaded = dlg.treeViewDatabase1.Nodes[0] != root1 && dlg.treeViewDatabase2.Nodes[0] != root2
					&& dlg.treeViewDatabase1.Nodes[0].Nodes[1].Nodes.Count == 4;
				foreach (int nSide in new int[] { 1, 2 })
					foreach (string strName in new string[] { "comboBoxServer", "textBoxUsername", "comboBoxDatabaseName" })
						kept.Add(MainWindow.Control(strName, nSide).Text);
				dlg.Close();
			}, MainWindow.Continue);
			Assert.True(bReloaded);
			Assert.Equal(new List<string> { m_server.Server, "sa", "SampleDB1", m_server.Server, "sa", "SampleDB2" }, kept);
		}

		[Fact]
		public void SaveAsWritesTheConfigurationWithEncryptedPasswords()
		{
			string strFile = Path.Combine(m_strFolder, "pair.xml");
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				Gui.Call(dlg, "menuItemSaveAs_Click", null, EventArgs.Empty);
				dlg.Close();
			}, form => MainWindow.Continue(form) || AnswerFile(form, strFile));
			string strXml = File.ReadAllText(strFile);
			SQLDBCmpCfg config = (SQLDBCmpCfg)new XmlSerializer(typeof(SQLDBCmpCfg)).Deserialize(new StringReader(strXml));
			// The plain password must appear nowhere in the XML; decrypting it below shows it can
			// still be recovered with the same Encrypter.
			Assert.DoesNotContain(SampleServer.Password, strXml);
			foreach (SQLServerConfig server in new SQLServerConfig[] { config.m_Server1, config.m_Server2 })
			{
				// The three fields are joined into one string so that a mismatch shows all of them
				// at once.
				Assert.Equal(m_server.Server + " sa " + SampleServer.Password,
					server.strServerName + " " + server.strUserName + " " + Encrypter.DecryptString(server.strPassword));
			}
			Assert.Equal("SampleDB1 SampleDB2", config.m_Server1.strDatabase + " " + config.m_Server2.strDatabase);
		}

		[Fact]
		public void OpenLoadsASavedConfigurationAndReconnects()
		{
			// WriteConfig builds the file with the same serializer, so this test does not depend
			// on Save As working.
			string strFile = WriteConfig("pair.xml");
			List<string> connected = null;
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				Gui.Call(dlg, "menuItemOpen_Click", null, EventArgs.Empty);
				connected = Connected(dlg);
				dlg.Close();
			}, form => MainWindow.Continue(form) || AnswerFile(form, strFile));
			Assert.Equal(new List<string> { "SQLDBCompare License", "Open" }, seen);
			Assert.Equal(new List<string> { "SampleDB1:4", "SampleDB2:4" }, connected);
		}

		[Fact]
		public void ARecentFileKeptInTheRegistryLoadsAndReconnects()
		{
			string strFile = WriteConfig("recent.xml");
			// Slot 0 is seeded before the dialog opens so that the menu is built from it; the
			// check on item.Text shows the path appears unchanged.
			Registry.CurrentUser.CreateSubKey(RecentFiles).SetValue("File_0", strFile);
			List<string> connected = null;
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				MenuItem item = Recent(dlg).MenuItems[0];
				Assert.Equal(strFile, item.Text);
				item.PerformClick();
				connected = Connected(dlg);
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<string> { "SQLDBCompare License" }, seen);
			Assert.Equal(new List<string> { "SampleDB1:4", "SampleDB2:4" }, connected);
		}

		[Fact]
		public void LicenseRefusesTheKeyAndSaysSo()
		{
			string strTitle = null;
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				Gui.Call(dlg, "menuItemLicense_Click", null, EventArgs.Empty);
				strTitle = dlg.Text;
				dlg.Close();
			}, delegate(Form form)
			{
				// Only the licence-entry dialog is given the key; every other form goes to
				// Continue.
				if (!(form is AddLicenseDlg))
					return MainWindow.Continue(form);
				Gui.Find<TextBox>(form, "textBoxLicense").Text = "SDC21-0000-1111-2222";
				return Gui.Click(form, "OK");
			});
			Assert.Equal(new List<string> { "SQLDBCompare License", "Add License",
				"Invalid License String: The License string you entered is invalid!" }, seen);
			Assert.Equal("SQLDBCompare - Not Licensed", strTitle);
			// The null-conditional operator lets the check pass when the program's key was never
			// created at all; either way, the refused key must not be stored.
			Assert.Null(Registry.CurrentUser.OpenSubKey("SOFTWARE\\ElteBex\\SQLDBCompare")?.GetValue("LicenseKey"));
		}

		[Fact]
		public void SynchronizeLoggingSavesTheChoice()
		{
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				Gui.Call(dlg, "menuItemSyncLog_Click", null, EventArgs.Empty);
				dlg.Close();
			}, delegate(Form form)
			{
				if (!(form is LoggConfigDlg))
					return MainWindow.Continue(form);
				// The choices are read back through LoggConfigDlg's static getters after the run,
				// which shows they outlive the dialog.
				Gui.Find<CheckBox>(form, "checkBoxEnableLog").Checked = true;
				Gui.Find<TextBox>(form, "textBoxLogFile").Text = "Sync2.log";
				return Gui.Click(form, "OK");
			});
			Assert.Equal(new List<string> { "SQLDBCompare License", "Synchronize Logging" }, seen);
			Assert.True(LoggConfigDlg.IsLoggingEnabled());
			Assert.Equal("Sync2.log", LoggConfigDlg.GetLogFileName());
		}

		[Fact]
		public void AboutShowsTheVersion()
		{
			string strVersion = null;
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				Gui.Call(dlg, "menuItemAbout_Click", null, EventArgs.Empty);
				dlg.Close();
			}, delegate(Form form)
			{
				// The version label is read while the About form is still open, before Continue
				// answers it.
				if (form is about)
					strVersion = Gui.Find<Label>(form, "labelVersion").Text;
				return MainWindow.Continue(form);
			});
			Assert.Equal(new List<string> { "SQLDBCompare License", "About SQLDBCompare" }, seen);
			Assert.Equal("Version V2.1.000.0", strVersion);
		}

		[Fact]
		public void HelpContentOpensTheHelpFileBesideTheProgramInTheViewer()
		{
			// A viewer that notes the file it was asked to open.
			string strViewer = Path.Combine(m_strFolder, "viewer.sh");
			// The script writes its first argument into a file named after itself plus .txt, so
			// the test learns which path the program passed.
			File.WriteAllText(strViewer, "#!/bin/sh\necho \"$1\" > \"$0.txt\"\n");
			// The script must be executable before the program launches it; WaitForExit keeps
			// chmod from racing the launch.
			Process.Start("chmod", "+x " + strViewer).WaitForExit();
			// Set for this run only and cleared in finally, so no later test launches the script.
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", strViewer);
			try
			{
				Gui.Run(delegate
				{
					CompareDatabaseOptionDlg dlg = MainWindow.Open();
					Gui.Call(dlg, "menuItemHelpContent_Click", null, EventArgs.Empty);
					dlg.Close();
				}, MainWindow.Continue);
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
			}
			// The viewer runs as a separate process, so the test polls for its output up to 100
			// times at 100 ms, about ten seconds. The extra sleep lets the write finish before the
			// file is read.
			for (int i = 0; i < 100 && !File.Exists(strViewer + ".txt"); i++)
				Thread.Sleep(100);
			Thread.Sleep(100);
			// Trim drops the newline that echo adds.
			Assert.Equal(Path.Combine(Application.StartupPath, "SQLDBCompare.chm"), File.ReadAllText(strViewer + ".txt").Trim());
			// The build puts the file beside the program, wherever the program is copied.
			string strProgram = Path.GetDirectoryName(new Uri(typeof(CompareDatabaseOptionDlg).Assembly.CodeBase).LocalPath);
			Assert.True(File.Exists(Path.Combine(strProgram, "SQLDBCompare.chm")));
		}

		[Fact]
		public void CompareStopsAtTheLicenceCheck()
		{
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				MainWindow.Select(dlg, 1, "Tables/Products");
				MainWindow.Select(dlg, 2, "Tables/Products");
				// btnCompare_Click is public and called directly. The second licence title and the
				// warning show that an unlicensed compare stops at the licence check.
				dlg.btnCompare_Click(null, EventArgs.Empty);
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<string> { "SQLDBCompare License", "SQLDBCompare License",
				"Warning: The license for this product is not valid, you can't continue!" }, seen);
		}

		// The rules the jobs rest on.

		[Fact]
		public void AnEmptyUsernameOrAWrongPasswordListsNoDatabasesAndSaysWhy()
		{
			List<string> lists = new List<string>();
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				// Side 1 gets a server but no username, so opening its database drop-down raises
				// the empty-username error and leaves the list empty.
				MainWindow.Control("comboBoxServer", 1).Text = m_server.Server;
				Gui.Call(dlg, "comboBoxDatabaseName1_DropDown", null, EventArgs.Empty);
				// The stand-in's message starts with bracketed source tags; only the text after the
				// last ']' is shown.
				MainWindow.Connect(dlg, 2, m_server.Server, "wrong", "SampleDB2");
				foreach (int nSide in new int[] { 1, 2 })
					lists.Add(nSide + ":" + ((ComboBox)MainWindow.Control("comboBoxDatabaseName", nSide)).Items.Count);
				dlg.Close();
			}, MainWindow.Continue);
			Assert.Equal(new List<string> { "SQLDBCompare License", "Error: The username field is Empty!",
				"Error: Login failed for user 'sa'. Please check your username and password!" }, seen);
			// Both lists stay empty: 1:0 from the missing username, 2:0 from the failed login.
			Assert.Equal(new List<string> { "1:0", "2:0" }, lists);
		}

		[Fact]
		public void SaveAsChecksServerLoginAndDatabaseInOrderBeforeAskingForAFile()
		{
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				// Save As is called before each step, so each call meets the next missing field.
				// That gives seven calls and seven warnings. After Windows authentication the next
				// warning is the database, with no username or password check. The final empty
				// step only provides the seventh iteration.
				List<Action> steps = new List<Action>
				{
					() => MainWindow.Control("comboBoxServer", 1).Text = m_server.Server,
					() => MainWindow.Control("textBoxUsername", 1).Text = SampleServer.Login,
					() => MainWindow.Control("textBoxPassword", 1).Text = SampleServer.Password,
					() => MainWindow.Connect(dlg, 1, m_server.Server, SampleServer.Password, "SampleDB1"),
					() => MainWindow.Control("comboBoxServer", 2).Text = m_server.Server,
					// Windows authentication needs no login.
					() => ((CheckBox)MainWindow.Control("checkBoxUseWindowAuthentication", 2)).Checked = true,
					() => { },
				};
				foreach (Action step in steps)
				{
					Gui.Call(dlg, "menuItemSaveAs_Click", null, EventArgs.Empty);
					step();
				}
				dlg.Close();
			}, MainWindow.Continue);
			// FindAll keeps only the warnings, so the licence title is left out of the comparison.
			Assert.Equal(new List<string> { "Warning: Server 1 is not configured!", "Warning: Username Field for Server 1 is empty!",
				"Warning: Password field for Server 1 is empty!", "Warning: No Database in Server 1 is selected!",
				"Warning: Server 2 is not configured!", "Warning: Username Field for Server 2 is empty!",
				"Warning: No Database in Server 2 is selected!" }, seen.FindAll(s => s.StartsWith("Warning: ")));
		}

		[Fact]
		public void TheRecentFilesMenuKeepsTheSixNewestFirstAndClosingKeepsThemInTheRegistry()
		{
			List<string> menu = new List<string>();
			List<string> reopened = new List<string>();
			Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				// There are eight adds of seven names, and each new path goes to the top. Adding 3
				// again moves it to the top rather than duplicating it. With six slots, 1, the
				// oldest, falls off, giving 3, 7, 6, 5, 4, 2.
				foreach (string strName in new string[] { "1", "2", "3", "4", "5", "6", "7", "3" })
					Gui.Call(dlg, "AddMRUtoMenu", "/configs/" + strName + ".xml");
				foreach (MenuItem item in Recent(dlg).MenuItems)
					menu.Add(item.Text);
				// Close writes the menu to the registry, and the freshly opened dialog reads it
				// back into reopened.
				dlg.Close();
				dlg = MainWindow.Open();
				foreach (MenuItem item in Recent(dlg).MenuItems)
					reopened.Add(item.Text);
				dlg.Close();
			}, MainWindow.Continue);
			List<string> expected = new List<string> { "/configs/3.xml", "/configs/7.xml", "/configs/6.xml",
				"/configs/5.xml", "/configs/4.xml", "/configs/2.xml" };
			Assert.Equal(expected, menu);
			RegistryKey key = Registry.CurrentUser.OpenSubKey(RecentFiles);
			// Slots File_0 to File_5 hold the menu order, newest first.
			for (int i = 0; i < 6; i++)
				Assert.Equal(expected[i], key.GetValue("File_" + i));
			Assert.Equal(expected, reopened);
		}

		[Fact]
		public void ARecentFileThatCannotBeReadIsReportedAndDropped()
		{
			string strFile = Path.Combine(m_strFolder, "gone.xml");
			Registry.CurrentUser.CreateSubKey(RecentFiles).SetValue("File_0", strFile);
			// Starts at -1 so that an unset value cannot pass as 0.
			int nLeft = -1;
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.Open();
				Recent(dlg).MenuItems[0].PerformClick();
				nLeft = Recent(dlg).MenuItems.Count;
				// Not Close, which writes the menu to the registry again.
				dlg.Dispose();
			}, MainWindow.Continue);
			// seen[0] is the licence dialog and seen[1] the load error. The error continues past
			// "reason=" with the exception detail, so only its start is checked.
			Assert.StartsWith(": File " + strFile + " is not the SQLDBCompare configuration file! reason=", seen[1]);
			Assert.Equal(0, nLeft);
			// The entry is gone from the registry even though Close never ran, so dropping it from
			// the menu also removes it there.
			Assert.Null(Registry.CurrentUser.OpenSubKey(RecentFiles).GetValue("File_0"));
		}

		[Fact]
		public void CompareNeedsTwoObjectsOfOneTypeAndCloseAtTheLicenceDialogGivesUpQuietly()
		{
			int nLicence = 0;
			List<string> seen = Gui.Run(delegate
			{
				CompareDatabaseOptionDlg dlg = MainWindow.OpenConnected(m_server);
				dlg.btnCompare_Click(null, EventArgs.Empty);
				MainWindow.Select(dlg, 1, "Views");
				dlg.btnCompare_Click(null, EventArgs.Empty);
				MainWindow.Select(dlg, 2, "Views");
				dlg.btnCompare_Click(null, EventArgs.Empty);
				dlg.Close();
			}, form => form is LicenseInfoDlg && nLicence++ > 0 ? Gui.Click(form, "Close") : MainWindow.Continue(form));
			Assert.Equal(new List<string> { "SQLDBCompare License", "Warning: No comparing objects are selected!",
				"Warning: The two selected comparing objects are of different types!", "SQLDBCompare License" }, seen);
		}

		/// <summary>Answers a file dialog (Mono's own form) as a user typing the name and pressing Save or Open.</summary>
		static bool AnswerFile(Form form, string strFile)
		{
			// Only the editable combo box of the file dialog takes the name; drop-down-list combos
			// are left alone.
			foreach (Control control in form.Controls)
			{
				if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
					control.Text = strFile;
			}
			// Save is tried first, and || stops at the first button clicked, so one helper serves
			// both the Save As and Open dialogs.
			return Gui.Click(form, "Save") || Gui.Click(form, "Open");
		}

		/// <summary>A configuration of the sample pair as File > Save As writes it.</summary>
		string WriteConfig(string strName)
		{
			SQLDBCmpCfg config = new SQLDBCmpCfg();
			config.m_Server1 = new SQLServerConfig();
			config.m_Server2 = new SQLServerConfig();
			foreach (SQLServerConfig server in new SQLServerConfig[] { config.m_Server1, config.m_Server2 })
			{
				server.strServerName = m_server.Server;
				server.strUserName = SampleServer.Login;
				// Passwords are stored encrypted, as the Save As test shows the program writes
				// them, so loading must decrypt them to reconnect.
				server.strPassword = Encrypter.EncryptString(SampleServer.Password);
			}
			config.m_Server1.strDatabase = "SampleDB1";
			config.m_Server2.strDatabase = "SampleDB2";
			string strFile = Path.Combine(m_strFolder, strName);
			using (StreamWriter writer = new StreamWriter(strFile))
				new XmlSerializer(typeof(SQLDBCmpCfg)).Serialize(writer, config);
			return strFile;
		}

		/// <summary>Each side's chosen database and the tables in its tree.</summary>
		static List<string> Connected(CompareDatabaseOptionDlg dlg)
		{
			List<string> sides = new List<string>();
			foreach (int nSide in new int[] { 1, 2 })
			{
				TreeView tree = MainWindow.Tree(dlg, nSide);
				// A side with no tree counts 0. Otherwise Nodes[1] under the root is the Tables
				// folder, giving entries such as SampleDB1:4.
				sides.Add(MainWindow.Control("comboBoxDatabaseName", nSide).Text + ":"
					+ (tree.Nodes.Count == 0 ? 0 : tree.Nodes[0].Nodes[1].Nodes.Count));
			}
			return sides;
		}

		static MenuItem Recent(CompareDatabaseOptionDlg dlg)
		{
			// The recent-files menu is a private instance field, so both NonPublic and Instance
			// flags are needed to reach it.
			return (MenuItem)typeof(CompareDatabaseOptionDlg).GetField("menuItemMRU", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
		}
	}
}
