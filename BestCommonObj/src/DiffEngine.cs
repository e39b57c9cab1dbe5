using System;
using System.IO;
using System.Net;
using System.Text;

namespace BestCommonObj
{
	/// <summary>
	/// Writes the line difference of two text files as an HTML page, in the layout and colours of
	/// the command-line program's detail report: two columns under a label row, changed lines
	/// yellow, added lines green, deleted lines red, and the totals at the bottom.
	/// </summary>
	public class DiffEngine
	{
		// Indexed by LineStatus, so the order must stay Normal, Changed, Added, Deleted.
		private static string[] m_szClass = new string[] {"", " class='C'", " class='A'", " class='D'"};

		/// <summary>
		/// Both files are read as UTF-7, the encoding the caller writes them in. Lines are matched
		/// by their longest common subsequence; option "case" "no" makes the matching ignore case
		/// and "indent" "no" leading and trailing whitespace, while each side still shows its own
		/// text. The unmatched lines between two matched ones are paired as changed, and the rest
		/// of the longer side is deleted (first file) or added (second file). For example, A,B,C,D
		/// against A,X,D,E gives B,X changed, C deleted and E added. The labels are written as
		/// given, since they may hold "&amp;nbsp;"; the lines are HTML encoded. strKey is not used.
		/// When a file cannot be read, no page is written, and the caller reports the missing file.
		/// </summary>
		public void DoDiff(string strKey, string strFile1, string strLabel1, string strFile2, string strLabel2, string strOutFile, FileOptions options)
		{
			try
			{
				string[] lines1 = File.ReadAllLines(strFile1, Encoding.UTF7);
				string[] lines2 = File.ReadAllLines(strFile2, Encoding.UTF7);
				string[] keys1 = GetMatchKeys(lines1, options);
				string[] keys2 = GetMatchKeys(lines2, options);

				// nLen[i, j] is the length of the longest common subsequence of the lines from i
				// in the first file and from j in the second.
				int[,] nLen = new int[lines1.Length + 1, lines2.Length + 1];
				for (int i = lines1.Length - 1; i >= 0; i--)
					for (int j = lines2.Length - 1; j >= 0; j--)
						nLen[i, j] = (keys1[i] == keys2[j]) ? nLen[i + 1, j + 1] + 1 : Math.Max(nLen[i + 1, j], nLen[i, j + 1]);

				StringBuilder sbRows = new StringBuilder();
				int nAdded = 0, nChanged = 0, nRemoved = 0;
				int n1 = 0, n2 = 0;
				while (n1 < lines1.Length || n2 < lines2.Length)
				{
					// Walk to the next matched pair; what is passed over on each side is one
					// unmatched run. Once either file ends, the rest of the other is unmatched.
					int nStart1 = n1, nStart2 = n2;
					while (n1 < lines1.Length && n2 < lines2.Length && keys1[n1] != keys2[n2])
					{
						if (nLen[n1 + 1, n2] >= nLen[n1, n2 + 1]) n1++; else n2++;
					}
					if (n1 == lines1.Length || n2 == lines2.Length)
					{
						n1 = lines1.Length;
						n2 = lines2.Length;
					}

					for (int k = 0; k < Math.Max(n1 - nStart1, n2 - nStart2); k++)
					{
						if (nStart1 + k < n1 && nStart2 + k < n2)
						{
							sbRows.Append(GetRow(lines1[nStart1 + k], lines2[nStart2 + k], LineStatus.Changed));
							nChanged++;
						}
						else if (nStart1 + k < n1)
						{
							sbRows.Append(GetRow(lines1[nStart1 + k], "", LineStatus.Deleted));
							nRemoved++;
						}
						else
						{
							sbRows.Append(GetRow("", lines2[nStart2 + k], LineStatus.Added));
							nAdded++;
						}
					}

					if (n1 < lines1.Length)
					{
						sbRows.Append(GetRow(lines1[n1], lines2[n2], LineStatus.Normal));
						n1++;
						n2++;
					}
				}

				string strBottomLine = "Total Difference: Added=" + nAdded.ToString();
				strBottomLine = strBottomLine + "  Changed=" + nChanged.ToString();
				strBottomLine = strBottomLine + "  Removed=" + nRemoved.ToString();
				sbRows.Append("<tr><td colspan=2>" + strBottomLine + "</td></tr>\r\n");

				using (StreamWriter outWriter = new StreamWriter(strOutFile, false, Encoding.UTF8))
				{
					outWriter.Write(GetReportHeader(strLabel1, strLabel2));
					outWriter.Write(sbRows.ToString());
					outWriter.Write("</table></td></tr></table>\r\n</BODY>\r\n</HTML>\r\n");
				}
			}
			catch (Exception)
			{
			}
		}

		private static string[] GetMatchKeys(string[] lines, FileOptions options)
		{
			string[] keys = new string[lines.Length];
			for (int i = 0; i < lines.Length; i++)
			{
				keys[i] = lines[i];
				if (options.GetOption("indent") == "no")
					keys[i] = keys[i].Trim();
				if (options.GetOption("case") == "no")
					keys[i] = keys[i].ToLower();
			}
			return keys;
		}

		/// <summary>
		/// An added line leaves the first cell plain and empty, a deleted line the second.
		/// </summary>
		private static string GetRow(string strLine1, string strLine2, LineStatus status)
		{
			LineStatus status1 = (status == LineStatus.Added) ? LineStatus.Normal : status;
			LineStatus status2 = (status == LineStatus.Deleted) ? LineStatus.Normal : status;
			string szRow = "<tr><td width=50%" + m_szClass[(int)status1] + ">" + WebUtility.HtmlEncode(strLine1) + " </td>";
			szRow = szRow + "<td width=50%" + m_szClass[(int)status2] + ">" + WebUtility.HtmlEncode(strLine2) + " </td></tr>\r\n";
			return szRow;
		}

		private static string GetReportHeader(string strLabel1, string strLabel2)
		{
			string szHtml = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n";
			szHtml = szHtml + "<HTML>\r\n<HEAD>\r\n<TITLE> Script Comparison Result </TITLE>\r\n";
			szHtml = szHtml + "<style type='text/css'>\r\n<!--\r\n";
			szHtml = szHtml + ".N { background-color:white; }\r\n";
			szHtml = szHtml + ".C { background-color:#FFFFBB; }\r\n";
			szHtml = szHtml + ".A { background-color:#BBFFBB; }\r\n";
			szHtml = szHtml + ".D { background-color:#FFBBBB; }\r\n";
			szHtml = szHtml + "-->\r\n</style>\r\n</HEAD>\r\n\r\n<BODY BGCOLOR='#FFFFFF'>\r\n\r\n";
			szHtml = szHtml + "<table border=0 bgcolor=0 cellpadding=1 cellspacing=1 width=100%><tr><td>\r\n";
			szHtml = szHtml + "<table width=100% bgcolor=white border=0 cellpadding=0 cellspacing=0>\r\n";
			szHtml = szHtml + "<tr bgColor='#EEEEEE' style='color:0'><td width=50%><code>" + strLabel1;
			szHtml = szHtml + "</code></td><td width=50%><code>" + strLabel2 + "</code></td></tr>\r\n";
			szHtml = szHtml + "</table>\r\n</td></tr>\r\n</table>\r\n\r\n<br>\r\n\r\n";
			// Lines keep their indentation (white-space:pre), so a monospaced font is used.
			szHtml = szHtml + "<table border=0 bgcolor=0 cellpadding=1 cellspacing=1 width=100%><tr><td>";
			szHtml = szHtml + "<table id='maintable' width=100% bgcolor='white' cellpadding=0 cellspacing=0 border=0 style='color:#888888";
			szHtml = szHtml + ";font-family: Courier New, monospace; font-size: 9pt; white-space:pre'>\r\n";
			return szHtml;
		}
	}
}
