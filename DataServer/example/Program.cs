/*
 * Recreates the table baby, inserts three rows through parameters, reads back the rows with id of
 * at least 2, prints a row count, then runs a query on a missing table and prints the SqlException
 * message. The connection string comes from the first argument. Every call goes through one
 * SqlServer object and depends on the table state left by the calls before it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataServer;

namespace Example
{
    /// <summary>
    /// Example: writes and reads a table through DataServer.SqlServer. The argument is the connection string.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // With no argument, args[0] throws IndexOutOfRangeException before any database work.
            string conn = args[0];
            SqlServer db = new SqlServer();
            db.Execute("DROP TABLE IF EXISTS baby", conn, null);
            db.Execute("CREATE TABLE baby (id INT, name NVARCHAR(10))", conn, null);
            string[] names = { "王小明", "李思涵", "张浩然" };
            for (int i = 0; i < names.Length; i++)
            {
                db.Execute("INSERT INTO baby (id, name) VALUES (@id, @name)", conn, new SqlParameter[] { new SqlParameter("@id", i + 1), new SqlParameter("@name", names[i]) });
            }
            // @min is 2, so only ids 2 and 3 are printed, in id order.
            DataTable dt = db.getDatatable("SELECT id, name FROM baby WHERE id >= @min ORDER BY id", conn, new SqlParameter[] { new SqlParameter("@min", 2) });
            foreach (DataRow row in dt.Rows)
            {
                Console.WriteLine(row["id"] + " " + row["name"]);
            }
            DataSet ds = db.getDataSet("SELECT COUNT(*) AS total FROM baby", conn, null);
            Console.WriteLine("total " + ds.Tables[0].Rows[0]["total"]);
            try
            {
                // This statement is expected to fail. Only SqlException is caught and printed; any
                // other exception type leaves Main.
                db.Execute("SELECT * FROM no_such_table", conn, null);
            }
            catch (SqlException e)
            {
                Console.WriteLine("SqlException: " + e.Message);
            }
        }
    }
}
