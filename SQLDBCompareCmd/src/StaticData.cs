/*
 * Runs a SQL text command against one SQL Server database and returns what it reads as a DataSet.
 * The constructor builds the connection string once; each ExecuteSQLStatement call opens its own
 * connection, fills a new DataSet with every result set the command returns, then closes and
 * disposes the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SQLDBCompareCmd
{
	/// <summary>
	/// Summary description for StaticData.
	/// </summary>
	public class StaticData
	{
		private string strConnection = "";
		private string strServer = "";
		private string strUserID = "";
		private string strPassword = "";
		private string strDatabase = "";
		public StaticData(string t_strServer, string t_strUserID, 
			string t_strPassword, string t_strDatabase, bool bTrustConn)
		{
			
			try
			{
				strServer = t_strServer;
				strUserID = t_strUserID;
				strPassword = t_strPassword;
				strDatabase = t_strDatabase;
				SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder();
				connBuilder.DataSource = t_strServer ?? "";
				connBuilder.UserID = t_strUserID ?? "";
				connBuilder.Password = t_strPassword ?? "";
				connBuilder.InitialCatalog = t_strDatabase ?? "";
				// When true, the Windows login is used and the user ID and password are not used
				// to sign in.
				connBuilder.IntegratedSecurity = bTrustConn;
				strConnection = connBuilder.ConnectionString;
			}
			catch(Exception )
			{
			}

		}

		public DataSet ExecuteSQLStatement(string strSQL)
		{
			SqlConnection myConnection = new SqlConnection(strConnection);
			DataSet myDataSet = null;
			try
			{
				myDataSet = new DataSet();
				SqlCommand myCommand = new SqlCommand( strSQL, myConnection);
				myCommand.CommandType = CommandType.Text;
				SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
				if( myConnection.State == ConnectionState.Closed)
					myConnection.Open();
				myDataAdapter.Fill(myDataSet);
			}
			catch(Exception)
			{
				// Any failure yields null instead of an exception, so callers must check the
				// result.
				myDataSet = null;
			}
			finally
			{
				if(myConnection.State == System.Data.ConnectionState.Open )
					myConnection.Close();
				myConnection.Dispose();

			}

			return myDataSet;


		}
	}
}
