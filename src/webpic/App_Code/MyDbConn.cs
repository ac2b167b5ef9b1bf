/*
 * Reads and writes an Access database file through the Jet OLE DB provider, opening a new
 * connection for each call. SelectById copies a user's Seed column into the public UKey field, and
 * ExecuteSql runs a statement and returns the affected row count.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;//FormsAuthentication

namespace App_Code
{
	public class MyDbConn
	{
        /// <summary>
        /// Built once per app domain and points at database\UserInfo.mdb under the application base
        /// directory.
        /// </summary>
        protected static string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                                                   + AppDomain.CurrentDomain.BaseDirectory + @"database\UserInfo.mdb";
        //密钥
        public string UKey;

        //自定义查询Key方法
        public void SelectById( string IAID)
        {
            string SQLString = @"SELECT * FROM users where keyID= ?";
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                OleDbCommand command = new OleDbCommand(SQLString, connection);
                // OLE DB binds ? placeholders by position, so the parameter name plays no part in
                // matching; a null id is sent as an empty string.
                command.Parameters.AddWithValue("@keyID", IAID ?? "");
                connection.Open();
                OleDbDataReader reader = command.ExecuteReader();


                // If several rows match, the last row's Seed wins; if none match, UKey keeps its
                // prior value.
                while (reader.Read())
                {
                    UKey = reader["Seed"].ToString();
                }
                connection.Close();
            }
        }
        //执行SQL语句
        public int ExecuteSql(string sqlString)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                using (OleDbCommand cmd = new OleDbCommand(sqlString, connection))
                {
                    try
                    {
                        connection.Open();
                        int rows = cmd.ExecuteNonQuery();
                        connection.Close();
                        return rows;
                        
                    }
                    catch (OleDbException E)
                    {
                        connection.Close();
                        // Rethrown as a plain Exception that carries only the provider's message.
                        throw new Exception(E.Message);
                    }
                }
            }
        }
    }
}
