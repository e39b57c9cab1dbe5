/*
 * Writes an HTML page that sets two lists of strings side by side, taken from the static
 * ArrayLists m_cmpArrayList1 and m_cmpArrayList2 on SQLDBCompareCmdMain, and marks each line as
 * unchanged, changed, added or deleted. ExportReport opens the output file and writes three parts
 * in a fixed order: AddReportHeader opens the result table, CreateDetailReportContent fills it
 * with rows and counts the differences, and AddReportFooter closes it. The diff is a greedy
 * forward walk that pairs each row with its nearest later match in the other list. Every list
 * element passes through GetArrayListHorizonDisplay, so both the cells and the comparisons use
 * HTML-encoded text.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

namespace SQLDBCompareCmd
{
	/// <summary>
	/// Summary description for DetailReport.
	/// </summary>
	public class DetailReport
	{
		/// <summary>
		/// The changed, added and deleted colors become the C, A and D CSS classes and the legend
		/// swatches in the header; text and background colors style the main table.
		/// </summary>
		private string m_szColorText ;
		private string m_szColorBackground ;
		private string m_szColorChanged ;
		private string m_szColorAdded;
		private string m_szColorDeleted;
		/// <summary>
		/// Caller-supplied HTML, inserted unencoded at the top of the body ahead of the label
		/// table.
		/// </summary>
		private string m_szHeader;
		private string m_szFooter;
		private string m_strOutFile = "";
		/// <summary>
		/// When true, matched unchanged pairs are left out of the body; the difference counts are
		/// the same either way.
		/// </summary>
		private bool m_bShowDiffOnly = false;

		/// <summary>
		/// Only stores settings; the output file is not touched until ExportReport runs.
		/// </summary>
		public DetailReport( string strOutFile, bool bShowDiffOnly, string strHeader )
		{
			m_szColorText = "#888888" ; 
			m_szColorBackground = "white" ;
			m_szColorChanged = "#FFFFBB" ;
			m_szColorAdded = "#BBFFBB" ;
			m_szColorDeleted = "#FFBBBB" ;
			m_szFooter = "<br><font size='-2' color='#BBBBBB'> </font>" ;
			m_szHeader = strHeader;
			m_strOutFile = strOutFile;
			m_bShowDiffOnly = bShowDiffOnly;
		}


		/// <summary>
		/// Returns everything up to and including the opening tag of the 'maintable' table inside
		/// an outer wrapper table, so the body rows written next land in it. The two labels are
		/// HTML-encoded, the stored header is not.
		/// </summary>
		public string AddReportHeader(string szLabel1, string szLabel2)
		{
			string szHtml = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" ; 
			szHtml = szHtml + "<!-- Diff Html, (c) Best AlriRen, Inc. - May 2003 -->\r\n" ;
			szHtml = szHtml + "<HTML>\r\n" ;
			szHtml = szHtml + "<HEAD>\r\n" ;
			szHtml = szHtml + "<TITLE> Query Comparison Result </TITLE>\r\n" ;
			szHtml = szHtml + "<style type='text/css'>\r\n" ;
			szHtml = szHtml + "<!--\r\n" ;
			// These class names must match the class attributes that CreateDetailReportContent
			// puts on cells.
			szHtml = szHtml + ".N { background-color:white; }\r\n" ;
			szHtml = szHtml + ".C { background-color:" + m_szColorChanged + "; }\r\n" ;
			szHtml = szHtml + ".A { background-color:" + m_szColorAdded + "; }\r\n" ;
			szHtml = szHtml + ".D { background-color:" + m_szColorDeleted + "; }\r\n" ;
			szHtml = szHtml + "-->\r\n" ; 
			szHtml = szHtml + "</style>\r\n" ;
			// The script enables the Print button once the page loads, disables it while printing
			// and swaps the title during printing, restoring it afterwards.
			szHtml = szHtml + "<script>\r\n" ;
			szHtml = szHtml + "function window.onload() \r\n" ;
			szHtml = szHtml + "{ \r\n"; 
			szHtml = szHtml + "   idPrint.disabled = false; \r\n";  
			szHtml = szHtml + "} \r\n";  
			szHtml = szHtml + "var originalTitle; \r\n" ;
			szHtml = szHtml + "function beforeprint()\r\n" ;
			szHtml = szHtml + "{ \r\n";  
			szHtml = szHtml + "\tidPrint.disabled = true;\r\n";  
			szHtml = szHtml + "\toriginalTitle = document.title;\r\n" ;
			szHtml = szHtml + "\tdocument.title = originalTitle + \" - by Captain\" \r\n";  
			szHtml = szHtml + "} \r\n";  
			szHtml = szHtml + "function afterprint()\r\n" ;
			szHtml = szHtml + "{ \r\n";  
			szHtml = szHtml + "\tdocument.title = originalTitle;\r\n";  
			szHtml = szHtml + "\tidPrint.disabled = false;\r\n"; 
			szHtml = szHtml + "} \r\n";  
			szHtml = szHtml + "</script> \r\n"; 
			szHtml = szHtml + "</HEAD>\r\n" ;
			szHtml = szHtml + "\r\n" ;
			szHtml = szHtml + "<BODY BGCOLOR='#FFFFFF'>\r\n";
			szHtml = szHtml + "\r\n" ;
			szHtml = szHtml + m_szHeader ;
			szHtml = szHtml + "<table border=0 bgcolor=0 cellpadding=1 cellspacing=1 width=100%><tr><td>\r\n" ;
			szHtml = szHtml + "<table width=100% bgcolor=white border=0 cellpadding=0 cellspacing=0>\r\n" ;
			szHtml = szHtml + "<tr bgColor='#EEEEEE' style='color:0'><td width=50%>First Query Result</td><td width=50%>Second Query Result" ;
			szHtml = szHtml + "&nbsp;&nbsp;(<b style='background-color:" + m_szColorChanged + ";width:15'>&nbsp;</b>changed&nbsp;\r\n" ;
			szHtml = szHtml + "<b style='background-color:" + m_szColorAdded + ";width:15'>&nbsp;</b>added&nbsp;\r\n" ;
			szHtml = szHtml + "<b style='background-color:" + m_szColorDeleted + ";width:15'>&nbsp;</b>deleted)&nbsp;\r\n" ;
			szHtml = szHtml + "<input disabled name=\"idPrint\" type=\"button\" value=\"Print\" onclick=\"print()\">&nbsp;\r\n" ;
			// The selector sets the font size of the element with id 'maintable', opened at the
			// end of this header, so all result rows resize together.
			szHtml = szHtml + "<FORM ACTION='' style='display:inline'><SELECT id='fontoptions'\r\n" ;
			szHtml = szHtml + "onchange='maintable.style.fontSize=this.options[this.selectedIndex].value'>\r\n" ;
			szHtml = szHtml + "<option value='6pt'>6pt<option value='7pt'>7pt<option value='8pt'>8pt<option value='9pt' selected>9pt</SELECT> \r\n" ;
			szHtml = szHtml + "</FORM></td></tr>\r\n" ;
			szHtml = szHtml + "<tr bgColor='#EEEEEE' style='color:0'><td width=50%><code>" ;
			szHtml = szHtml + System.Net.WebUtility.HtmlEncode(szLabel1) ;
			szHtml = szHtml + "</code></td><td width=50%><code>" ;
			szHtml = szHtml + System.Net.WebUtility.HtmlEncode(szLabel2) ;
			szHtml = szHtml + "</code></td></tr>\r\n" ;
			szHtml = szHtml + "</table>\r\n";
			szHtml = szHtml + "</td></tr>\r\n" ;
			szHtml = szHtml + "</table>\r\n" ;
			szHtml = szHtml + "\r\n" ;
			szHtml = szHtml + "<br>\r\n" ;
			szHtml = szHtml + "\r\n" ;
			szHtml = szHtml + "<table border=0 bgcolor=0 cellpadding=1 cellspacing=1 width=100%><tr><td>" ;
			szHtml = szHtml + "<table id='maintable' width=100% bgcolor='" + m_szColorBackground + "' cellpadding=0 cellspacing=0 border=0 style='color:" + m_szColorText ;
			szHtml = szHtml + ";font-family: Arial, Helvetica, sans-serif; font-size: 9pt'>\r\n" ;

			return szHtml;

		}


		/// <summary>
		/// Closes the 'maintable' table and its wrapper opened at the end of AddReportHeader, so it
		/// must be written after all body rows.
		/// </summary>
		private string AddReportFooter()
		{
			string szHtml = "";


			szHtml = szHtml + "</table></td></tr></table>\r\n";
			szHtml = szHtml + m_szFooter + "</BODY>\r\n";
			szHtml = szHtml + "</HTML>\r\n" ;

			return szHtml;

		}


		/// <summary>
		/// Writes header, body and footer to the output file, replacing any existing file. An
		/// exception is passed on to the caller once the file is closed.
		/// </summary>
		public CompareResults ExportReport( string strLabel1, string strLabel2 )
		{
			CompareResults cmpResults = new CompareResults();
			FileStream retFS = null;
			StreamWriter	outWriter = null;
			try
			{
				string szHtml = "";

				// FileShare.None keeps other processes from opening the file while the report is
				// being written.
				retFS = new FileStream(m_strOutFile, System.IO.FileMode.Create, FileAccess.Write, FileShare.None);
				outWriter = new StreamWriter( retFS, System.Text.Encoding.UTF8);
				szHtml = AddReportHeader(strLabel1, strLabel2);
				outWriter.Write(szHtml);
				cmpResults = CreateDetailReportContent(outWriter, m_bShowDiffOnly);
				szHtml = AddReportFooter();
				outWriter.Write(szHtml);
				outWriter.WriteLine("");
				// Closing the writer first flushes its buffered text into the stream.
				outWriter.Close();
				retFS.Close();
			}
			catch (Exception )
			{
				// The partly written file stays on disk; the writer and stream are closed and the
				// original exception is rethrown with its stack trace.
				if( outWriter != null )
					outWriter.Close();
				if( retFS != null )
					retFS.Close();
				throw;
			}

			return cmpResults;
		}


		/// <summary>
		/// Walks list 1 with cursor nRow1 and list 2 with nRow2, trying per list 1 row in turn: a
		/// match ahead in list 2, a match of the list 2 row ahead in list 1, a changed pair, or a
		/// deleted row. Rows left in list 2 afterwards become added rows, then five blank rows and
		/// a totals row follow. The returned counts do not depend on bShowDiffOnly.
		/// </summary>
		private CompareResults CreateDetailReportContent(System.IO.StreamWriter outWriter, bool bShowDiffOnly)
		{
			string szRow1 = "";	// Row from the first query
			string szRow2 = "";	// row from the second query
			string szRow = "";
			int nDisplayLineNum = 0;

			// Indexed by the LineStatus values 0 to 3, so their order must match: CHANGED is 1 and
			// picks class C, ADDED 2 picks A, DELETED 3 picks D.
			string[] szBgColor = new string[] {"", " class='C'", " class='A'", " class='D'"} ;

			CompareResults cmpResults = new CompareResults();

			int nRow1 = 0;
			int nRow2 = 0;

			// nStart1 and nStart2 mark the first row of each list not yet written; every branch
			// resets them to the cursors after advancing, so rows skipped by a forward search are
			// exactly those from start up to the cursor.
			int nStart1 = nRow1;
			int nStart2 = nRow2;

			while( nRow1 < SQLDBCompareCmdMain.m_cmpArrayList1.Count  )		// for each row in the first query
			{
				szRow1 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList1, nRow1);
				// On a hit nRow2 jumps to the matching index, on a miss it stays. Example: list 1
				// [a, c], list 2 [a, b, c]: looking up c with nRow2 = 1 finds it at 2, so b is
				// written as added before the c|c pair.
				if(IsTwoTableRowInArrayListMatch( szRow1, SQLDBCompareCmdMain.m_cmpArrayList2, ref nRow2 ))	// try to find this row in the second query
				{					
					if( nRow2 > nStart2 )	// there are new added information in the second query
					{
						for(int i = nStart2; i < nRow2; i ++)	// output the added records
						{
							szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, i);
							szRow = "<tr><td width=50%" + szBgColor[LineStatus.NORMAL] + "> </td>" ;
							szRow = szRow + "<td width=50%" + szBgColor[LineStatus.ADDED] + ">" +szRow2  + "</td></tr>\r\n" ;
							outWriter.Write(szRow);
							cmpResults.nAdded ++;
							nDisplayLineNum ++;
						}
					}

					szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, nRow2);
					// Unchanged pairs are written only in full mode, but they still advance both
					// cursors.
					if( !bShowDiffOnly)
					{
						szRow = "<tr><td width=50%" + szBgColor[LineStatus.NORMAL] + ">" +szRow1  + "</td>" ;
						szRow = szRow + "<td width=50%" + szBgColor[LineStatus.NORMAL] + ">" + szRow2 + "</td></tr>\r\n" ;
						outWriter.Write(szRow);
					}

					nRow1 ++;
					nRow2 ++;

					nStart1 = nRow1;
					nStart2 = nRow2;
					nDisplayLineNum ++;
					
				}
				else	// could not find this row, check reverse way, and try to find this row in the first query
				{					
					// No later match for the list 1 row, so look for the current list 2 row ahead
					// in list 1. Example: list 1 [a, b, c], list 2 [a, c]: c is found in list 1 at
					// index 2, so b is written as deleted and then c is paired with c.
					szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, nRow2);
					if(IsTwoTableRowInArrayListMatch( szRow2, SQLDBCompareCmdMain.m_cmpArrayList1, ref nRow1 ))
					{
						if(nRow1 > nStart1)
						{
							for(int i = nStart1; i < nRow1; i ++)	// output the removed records
							{
								szRow1 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList1, i);
								szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, nRow2);
								szRow = "<tr><td width=50%" + szBgColor[LineStatus.DELETED] + ">" +szRow1  + "</td>" ;
								szRow = szRow + "<td width=50%" + szBgColor[LineStatus.NORMAL] + "></td></tr>\r\n" ;
								outWriter.Write(szRow);
								cmpResults.nRemoved ++;
								nDisplayLineNum ++;
							}
						}

						szRow1 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList1, nRow1);
						szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, nRow2);

						if( !bShowDiffOnly )
						{
							szRow = "<tr><td width=50%" + szBgColor[LineStatus.NORMAL] + ">" +szRow1  + "</td>" ;
							szRow = szRow + "<td width=50%" + szBgColor[LineStatus.NORMAL] + ">" + szRow2 + "</td></tr>\r\n" ;
							outWriter.Write(szRow);
						}


						nRow1 ++;
						nRow2 ++;

						nStart1 = nRow1;
						nStart2 = nRow2;

						nDisplayLineNum ++;

					
					}
					else if( (nRow2 < SQLDBCompareCmdMain.m_cmpArrayList2.Count) && (nRow1 < SQLDBCompareCmdMain.m_cmpArrayList1.Count))	// there are changes in both rows
					{						
						// Neither row appears ahead in the other list, so both are shown as one
						// changed line. Example: list 1 [a, b, c], list 2 [a, x, c] gives a
						// unchanged, b|x changed, c unchanged, Changed=1.
						szRow1 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList1, nRow1);
						szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, nRow2);
						szRow = "<tr><td width=50%" + szBgColor[LineStatus.CHANGED] + ">" +szRow1  + "</td>" ;
						szRow = szRow + "<td width=50%" + szBgColor[LineStatus.CHANGED] + ">" + szRow2 + "</td></tr>\r\n" ;
						outWriter.Write(szRow);

						cmpResults.nChanged ++;
						nRow1 ++;
						nRow2 ++;

						nStart1 = nRow1;
						nStart2 = nRow2;
						nDisplayLineNum ++;

					}
					else
					{
						// Only reached with list 2 used up, since nRow1 is still in range inside
						// the loop.
						if( nRow2 < SQLDBCompareCmdMain.m_cmpArrayList2.Count )	// this is the last row
						{
							szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, nRow2);
							szRow = "<tr><td width=50%" + szBgColor[LineStatus.NORMAL] + "> </td>" ;
							szRow = szRow + "<td width=50%" + szBgColor[LineStatus.ADDED] + ">" + szRow2 + "</td></tr>\r\n" ;
							outWriter.Write(szRow);

							cmpResults.nAdded ++;
							nRow2 ++;
							nStart2 = nRow2;
							nDisplayLineNum ++;
						}

						if( nRow1 < SQLDBCompareCmdMain.m_cmpArrayList1.Count )	// this is the last row
						{
							// The current list 1 row has no partner left, so it is written as
							// deleted and only nRow1 moves on.
							szRow1 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList1, nRow1);
							szRow = "<tr><td width=50%" + szBgColor[LineStatus.DELETED] + ">" +szRow1  + "</td>" ;
							szRow = szRow + "<td width=50%" + szBgColor[LineStatus.NORMAL] + "> </td></tr>\r\n" ;
							outWriter.Write(szRow);

							cmpResults.nRemoved ++;
							nRow1 ++;
							nStart1 = nRow1;
							nDisplayLineNum ++;
						}
					}
				}
			}

			// Rows left in list 2 after list 1 is exhausted are all written as added.
			while( nRow2 < SQLDBCompareCmdMain.m_cmpArrayList2.Count )
			{
				szRow2 = GetArrayListHorizonDisplay(SQLDBCompareCmdMain.m_cmpArrayList2, nRow2);
				szRow = "<tr><td width=50%" + szBgColor[LineStatus.NORMAL] + "></td>" ;
				szRow = szRow + "<td width=50%" + szBgColor[LineStatus.ADDED] + ">" + szRow2 + "</td></tr>\r\n" ;
				outWriter.Write(szRow);

				cmpResults.nAdded ++;
				nRow2 ++;
				nDisplayLineNum ++;
			}

			// add 5 empty lines
			for(int i = 0; i < 5; i ++)
			{
				szRow = "<tr><td width=50%" + szBgColor[LineStatus.NORMAL] + "> </td>" ;
				szRow = szRow + "<td width=50%" + szBgColor[LineStatus.NORMAL] + "> </td></tr>\r\n" ;
				outWriter.Write(szRow);
			}

			// The totals go into a last row of the same table, which the footer then closes.
			string strBottomLine = "Total Difference: Added=" + cmpResults.nAdded.ToString();
			strBottomLine = strBottomLine + "  Changed=" + cmpResults.nChanged.ToString();
			strBottomLine = strBottomLine + "  Removed=" + cmpResults.nRemoved.ToString();

			szRow = "<tr><td width=100%" + szBgColor[LineStatus.NORMAL] + ">" + strBottomLine  + "</td>" ;
			outWriter.Write(szRow);

			return cmpResults;
		}


		/// <summary>
		/// Returns the element as HTML-encoded text, or an empty string for a null or empty list or
		/// an index outside 0 to Count-1, so callers may read one past the end. Each element is
		/// cast to string, so a non-string element throws InvalidCastException.
		/// </summary>
		private string GetArrayListHorizonDisplay( ArrayList arrList, int nRow)
		{
			string strData = "";

			if( (arrList == null) || (arrList.Count == 0) )
				return "";

			if((nRow < 0) || ( nRow >= arrList.Count))
				return "";

			strData = System.Net.WebUtility.HtmlEncode((string)arrList[nRow]); 
			return strData;
		}

		/// <summary>
		/// Scans from nRow to the end for the first element whose encoded text equals strRow, with
		/// an ordinal, case-sensitive comparison. On a hit nRow moves to that index and true is
		/// returned; on a miss, or a start index out of range, nRow is left as it was. strRow must
		/// already be encoded, as the callers' strings are.
		/// </summary>
		private bool IsTwoTableRowInArrayListMatch( string strRow, ArrayList arrList, ref int nRow  )
		{
			bool bIsTwoTableRowMatching = false;

			if((nRow < 0) || ( nRow >= arrList.Count))
				return false;

			string strDataRow = "";
			for(int i = nRow; i < arrList.Count; i ++)
			{
				strDataRow = GetArrayListHorizonDisplay(arrList, i);
				if( strRow.Equals(strDataRow))
				{
					nRow = i;
					bIsTwoTableRowMatching = true;
					break;
				}
			}

			return bIsTwoTableRowMatching;

		}
	}
}
