/*
 * Runs the command-line program under mono in a child process and checks what it writes to
 * standard output and standard error together. NewHome gives each test an empty folder, and Run
 * points HOME at it, so the Mono registry the program reads its licence key from belongs to that
 * test alone. SetLicenceKey and WriteConfig write into that folder, so they come after NewHome and
 * before Run. WriteConfig builds the configuration by XML-serializing the program's own
 * SQLDBCmpCfg, so the file always has the shape the program reads back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using SQLDBCompareCmd;
using Xunit;

namespace SQLDBCompare.Tests
{
	/// <summary>
	/// Runs the command-line program as a user does, in a child process with its own home folder,
	/// so that the licence key it reads from the (Mono) registry is the test's own.
	/// </summary>
	public class CmdProgramTests
	{
		[Fact]
		public void NoConfigFileArgumentPrintsSyntaxAndVersion()
		{
			// With no arguments at all, the program prints its syntax line and its version.
			string output = Cmd.Run(Cmd.NewHome());
			Assert.Contains("Syntax: SQLDBCompareCmd /F:filename /V:status", output);
			Assert.Contains("SQLDBCompareCmd V2.1.000.0", output);
		}

		[Fact]
		public void MissingConfigFileIsReported()
		{
			string output = Cmd.Run(Cmd.NewHome(), "/F:" + Path.Combine(Path.GetTempPath(), "no-such-config.xml"));
			Assert.Equal("The SQLDBCompareCmd Configuration file does not exist!", output.Trim());
		}

		[Fact]
		public void WithoutLicenceKeyTheRunEndsQuietly()
		{
			string home = Cmd.NewHome();
			// No key was written into this home, so the program stops at the licence check and
			// prints nothing.
			Assert.Equal("", Cmd.Run(home, "/F:" + Cmd.WriteConfig(home, "select 1", "select 1")).Trim());
		}

		[Fact]
		public void LicenceKeyIsRefusedWithTheReason()
		{
			string home = Cmd.NewHome();
			Cmd.SetLicenceKey(home, "ABCD-EFGH");
			// The test expects the lower-case /f: switch to reach the licence check just as /F:
			// does.
			string output = Cmd.Run(home, "/f:" + Cmd.WriteConfig(home, "select 1", "select 1"), "/V:off");
			Assert.Equal("The license for using the product is not valid!", output.Trim());
		}

		[Fact]
		public void BrokenConfigFileIsReported()
		{
			string home = Cmd.NewHome();
			string file = Path.Combine(home, "broken.xml");
			// The XML is left unclosed, so reading the configuration throws and the program
			// reports the reason.
			File.WriteAllText(file, "<SQLDBCmpCfg><strSQL1>");
			Assert.StartsWith("Exception detect in open SQLDBCompareCmd Configuration File, Reason=", Cmd.Run(home, "/F:" + file).Trim());
		}
	}

	static class Cmd
	{
		public static string Program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLDBCompareCmd.exe");

		public static string NewHome()
		{
			// The "N" format gives 32 hex digits without hyphens, so each call makes a new folder
			// and no two tests share a registry.
			string home = Path.Combine(Path.GetTempPath(), "sdc-home-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			return home;
		}

		/// <summary>
		/// Writes the value where Mono keeps HKCU\SOFTWARE\ElteBex\SQLDBCompare for this home.
		/// </summary>
		public static void SetLicenceKey(string home, string strKey)
		{
			string folder = Path.Combine(home, ".mono/registry/CurrentUser/software/eltebex/sqldbcompare");
			Directory.CreateDirectory(folder);
			// The file is replaced on each call and holds a single string value named LicenseKey.
			File.WriteAllText(Path.Combine(folder, "values.xml"),
				"<values><value name=\"LicenseKey\" type=\"string\">" + strKey + "</value></values>");
		}

		public static string WriteConfig(string folder, string strSQL1, string strSQL2)
		{
			SQLDBCmpCfg cfg = new SQLDBCmpCfg();
			cfg.m_Server1 = new SQLServerConfig();
			cfg.m_Server2 = new SQLServerConfig();
			cfg.strSQL1 = strSQL1;
			cfg.strSQL2 = strSQL2;
			// The file name is fixed, so a second call for the same folder overwrites the first
			// file.
			string file = Path.Combine(folder, "config.xml");
			using (StreamWriter writer = new StreamWriter(file))
				new XmlSerializer(typeof(SQLDBCmpCfg)).Serialize(writer, cfg);
			return file;
		}

		public static string Run(string home, params string[] args)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Program + "\" " + string.Join(" ", args));
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			// Mono keeps the current user's registry under HOME, so this choice decides which
			// licence key the program sees.
			info.EnvironmentVariables["HOME"] = home;
			// With MONO_IOMAP set to "all", Mono matches file paths without regard to case or
			// separator.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process process = Process.Start(info))
			{
				// Standard error is appended after standard output, so a test matches both streams
				// as one string.
				string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
				process.WaitForExit();
				return output;
			}
		}
	}
}
