/*
 * Runs SQL against an OLE DB connection string supplied on each call. The read methods fill a
 * DataSet through an adapter stored in fields and then release it with CloseConn. The write
 * methods build a one-off command that is opened, executed and closed in a finally block.
 */
using System.Data.OleDb;

namespace DataServer
{
	public class AccessServer
	{
			
		private System.Data.OleDb.OleDbDataAdapter	objDa;
		private System.Data.DataSet					objDs;
		
		public System.Data.DataSet getDataSet(string cmdString,string connString,System.Data.OleDb.OleDbParameter[] pars)
		{
			objDa				= new System.Data.OleDb.OleDbDataAdapter(cmdString, new System.Data.OleDb.OleDbConnection(connString));
			// OLE DB binds parameters by position, so pars must follow the order of the
			// placeholders in cmdString.
			if(pars!=null)	objDa.SelectCommand.Parameters.AddRange(pars);
			objDs				= new System.Data.DataSet();
			objDa.Fill(objDs);	
			CloseConn();
			return objDs;
		}

		public System.Data.DataTable getDatatable(string cmdString,string connString,System.Data.OleDb.OleDbParameter[] pars)
		{
			System.Data.DataTable	objDt = null;
			objDa				= new System.Data.OleDb.OleDbDataAdapter(cmdString, new System.Data.OleDb.OleDbConnection(connString));
			if(pars!=null)	objDa.SelectCommand.Parameters.AddRange(pars);
			objDs				= new System.Data.DataSet();
			objDa.Fill(objDs);
			// Only the first result set is returned; if the command yields none, Tables is empty
			// and this index throws.
			objDt				= objDs.Tables[0];
			CloseConn();
			return objDt;
		}

		public bool Execute(string cmdString,string connString,System.Data.OleDb.OleDbParameter[] pars)
		{
			System.Data.OleDb.OleDbCommand	ObjCmd	= new System.Data.OleDb.OleDbCommand(cmdString,new System.Data.OleDb.OleDbConnection(connString));
			if(pars!=null)	ObjCmd.Parameters.AddRange(pars);
			try{
				ObjCmd.Connection.Open();	
				ObjCmd.ExecuteNonQuery();	
			}finally{
				ObjCmd.Connection.Close();	
				ObjCmd.Dispose();
			}
			return true;
		}
		
		public int ExecuteResult(string cmdString,string connString,System.Data.OleDb.OleDbParameter[] pars)
		{
			int inRes;
			inRes= -1;
			System.Data.OleDb.OleDbCommand	ObjCmd	= new System.Data.OleDb.OleDbCommand(cmdString,new System.Data.OleDb.OleDbConnection(connString));
			if(pars!=null)	ObjCmd.Parameters.AddRange(pars);
			try{
				ObjCmd.Connection.Open();	
				// The -1 start value is never returned by itself, since any failure leaves by
				// exception; the result is ExecuteNonQuery's own count.
				inRes = ObjCmd.ExecuteNonQuery();	
			}finally{
				ObjCmd.Connection.Close();	
				ObjCmd.Dispose();
			}
			return inRes;
		}		

		private void CloseConn()
		{
			// Any error while closing is swallowed, so the caller still receives the filled data.
			try{
				objDa.SelectCommand.Connection.Close();
				objDa.Dispose();
			}catch{}
		}
	}
}
