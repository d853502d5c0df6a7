// Stand-in for System.Data.SQLite, whose native part does not load on Mono/Linux. It holds only
// the three classes and the members SqlManager.cs calls, and hands each call on to
// Mono.Data.Sqlite (Debian's mono), which does the real work on the system SQLite library.
using System;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// A connection opened from a "Data Source=...;Version=3;" string.
    /// </summary>
    public class SQLiteConnection : IDisposable
    {
        internal readonly SqliteConnection connection;

        public SQLiteConnection(string connection_string)
        {
            connection = new SqliteConnection(connection_string);
        }

        public void Open()
        {
            connection.Open();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    /// <summary>
    /// One SQL statement on a connection, with named parameters (Parameters.AddWithValue).
    /// </summary>
    public class SQLiteCommand : IDisposable
    {
        private readonly SqliteCommand command;

        public SQLiteCommand(string sql, SQLiteConnection connection)
        {
            command = new SqliteCommand(sql, connection.connection);
        }

        public SqliteParameterCollection Parameters
        {
            get { return command.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        public SQLiteDataReader ExecuteReader()
        {
            return new SQLiteDataReader(command.ExecuteReader());
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }

    /// <summary>
    /// Rows of a query. reader["Column"] finds the column by name without regard to case and
    /// gives DBNull for a NULL value.
    /// </summary>
    public class SQLiteDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal SQLiteDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[string name]
        {
            get { return reader[name]; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
