//说明：System.Data.OleDb（Jet/Access）的替身，交给 Mono.Data.Sqlite
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        public SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            // Backslashes in the connection string become forward slashes before SQLite sees it,
            // whereas the real OleDbConnection passes the string on unchanged.
            Sqlite = new SqliteConnection(connectionString.Replace('\\', '/'));
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public class OleDbCommand : IDisposable
    {
        SqliteCommand command;
        public SqliteParameterCollection Parameters;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            command = new SqliteCommand(sql, connection.Sqlite);
            Parameters = command.Parameters;
        }

        public OleDbDataReader ExecuteReader()
        {
            // SQLite errors here come out as SqliteException, unlike in ExecuteNonQuery below,
            // which wraps them; the real OleDbCommand throws OleDbException from both.
            return new OleDbDataReader(command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            try
            {
                return command.ExecuteNonQuery();
            }
            catch (SqliteException e)
            {
                // Only the message is carried over, so the error code and inner exception of the
                // SQLite failure are dropped.
                throw new OleDbException(e.Message);
            }
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }

    /// <summary>
    /// Unlike the real OleDbDataReader, this one is not IDisposable and has no Close.
    /// </summary>
    public class OleDbDataReader
    {
        SqliteDataReader reader;

        public OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }
    }

    public class OleDbException : Exception
    {
        public OleDbException(string message) : base(message)
        {
        }
    }
}
