// Stand-in for Jet's OLE DB provider, compiled into the program off Windows, where Mono's
// System.Data.OleDb is not implemented. It holds only the members that DB_Manager calls and runs
// their SQL on the SQLite file that Data Source names, through Mono.Data.Sqlite.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            var jet = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Jet does not create a missing database file, so neither does this.
            Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = ((string)jet["Data Source"]).Replace('\\', '/'),
                FailIfMissing = true
            }.ToString());
        }

        public ConnectionState State { get { return Sqlite.State; } }

        public Task OpenAsync()
        {
            Sqlite.Open();
            return Task.CompletedTask;
        }

        public void Close() { Sqlite.Close(); }
    }

    public class OleDbCommand
    {
        readonly SqliteCommand command;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            // Jet takes a table name before a column in SET; SQLite does not, so it is dropped.
            command = new SqliteCommand(Regex.Replace(commandText, @"\bSET\s+\w+\.", "SET ", RegexOptions.IgnoreCase), connection.Sqlite);
            Parameters = new OleDbParameterCollection(command);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(command.ExecuteReader()); }

        public Task<int> ExecuteNonQueryAsync() { return Task.FromResult(command.ExecuteNonQuery()); }
    }

    public class OleDbParameterCollection
    {
        readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command) { this.command = command; }

        /// <summary>
        /// As in Jet, the name is only a label: parameters bind to the ? marks in the order added.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbDataReader
    {
        readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }

        public object this[string name] { get { return reader[name]; } }

        public Task<bool> ReadAsync() { return Task.FromResult(reader.Read()); }

        public void Close() { reader.Close(); }
    }
}
