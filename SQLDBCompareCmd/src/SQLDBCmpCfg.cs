/*
 * Plain data holders for one comparison: connection settings for two servers, the two SQL queries,
 * a name, the output file path and flags for how the report is shown.
 */
namespace SQLDBCompareCmd
{
	/// <summary>
	/// Summary description for SQLServerConfig.
	/// </summary>
	public class SQLServerConfig
	{
		public string strServerName = "";
		public bool bUseWindowsAuthenticate = false;
		public string strUserName = "";
		public string strPassword = "";
		public string strDatabase = "";
	}

	public class SQLDBCmpCfg
	{
		public SQLServerConfig m_Server1 = null;
		public SQLServerConfig m_Server2 = null;

		public string strConfigName = "";
		public string strSQL1 = "";
		public string strSQL2 = "";
		public bool bShowDetail = false;
		public string strOutputFile = "";
		public bool bShowDiffOnly = true;

	}
}
