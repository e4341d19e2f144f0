/*
 * Runs SQL against a SQL Server connection string supplied on each call. The read methods fill a
 * DataSet through an adapter held in fields and release it with CloseConn, while Execute runs a
 * one-off command inside try/finally.
 */
using System.Data;

using System.Data.OleDb;

using System.Data.SqlClient;

namespace DataServer
{
	public class SqlServer
	{
			
		private System.Data.SqlClient.SqlDataAdapter	objDa;
		private DataSet									objDs;
		
		public System.Data.DataSet getDataSet(string cmdString,string connString,System.Data.SqlClient.SqlParameter[] pars)
		{
			objDa				= new System.Data.SqlClient.SqlDataAdapter(cmdString, new System.Data.SqlClient.SqlConnection(connString));
			// A parameter object that already belongs to another command's collection makes
			// AddRange throw, so the same objects cannot be reused in a new call.
			if(pars!=null)	objDa.SelectCommand.Parameters.AddRange(pars);
			objDs				= new System.Data.DataSet();
			objDa.Fill(objDs);
			CloseConn();
			return objDs;
		}

		public System.Data.DataTable getDatatable(string cmdString,string connString,System.Data.SqlClient.SqlParameter[] pars)
		{
			System.Data.DataTable	objDt = null;
			objDa				= new System.Data.SqlClient.SqlDataAdapter(cmdString, new System.Data.SqlClient.SqlConnection(connString));
			if(pars!=null)	objDa.SelectCommand.Parameters.AddRange(pars);
			objDs				= new System.Data.DataSet();
			objDa.Fill(objDs);
			// Only the first result set is returned; if the command produces none, Tables is empty
			// and this index throws.
			objDt				= objDs.Tables[0];
			CloseConn();
			return objDt;
		}

		public bool Execute(string cmdString,string connString,System.Data.SqlClient.SqlParameter[] pars)
		{
			System.Data.SqlClient.SqlCommand	ObjCmd	= new System.Data.SqlClient.SqlCommand(cmdString,new System.Data.SqlClient.SqlConnection(connString));
			if(pars!=null)	ObjCmd.Parameters.AddRange(pars);
			// Any exception from Open or ExecuteNonQuery reaches the caller after the connection
			// is closed; the result is never false.
			try{
				ObjCmd.Connection.Open();	
				ObjCmd.ExecuteNonQuery();	
			}finally{
				ObjCmd.Connection.Close();	
				ObjCmd.Dispose();
			}
			return true;
		}

		private void CloseConn()
		{
			try{
				// Failures while closing are ignored, so the caller still receives the filled
				// data.
				objDa.SelectCommand.Connection.Close();
				objDa.Dispose();
			}catch{}
		}
	
	}
}
