// STAND-IN (stubs/): replaces the System.Data.OleDb types that 003 and 004 call, since Mono's
// OleDb throws NotImplementedException. Compiled into the part as a source file, it wins over
// System.Data's types (warning CS0436). The SQL is handed unchanged to SQLite through
// Mono.Data.Sqlite: the "Data Source" of a Jet connection string names an SQLite file (opened as
// given when that file exists, else with '\' read as '/'); '?' parameters are bound by position;
// integer columns come back as Int32.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;
        private readonly string path;

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    path = part.Substring(eq + 1).Trim();
            }
            if (path != null && !File.Exists(path)) path = path.Replace('\\', '/');
        }

        public ConnectionState State { get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; } }

        public string ServerVersion { get { return Sqlite.ServerVersion; } }

        /// <summary>
        /// A second Open here replaces the SQLite connection rather than throwing
        /// InvalidOperationException as System.Data.OleDb does on an open connection.
        /// </summary>
        public void Open()
        {
            try
            {
                Sqlite = new SqliteConnection("Data Source=" + path + ";Version=3;FailIfMissing=True;");
                Sqlite.Open();
            }
            catch (SqliteException ex)
            {
                Sqlite = null;
                throw new OleDbException("Could not open database '" + path + "'.", ex);
            }
        }

        public OleDbCommand CreateCommand() { return new OleDbCommand(null, this); }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Close();
            Sqlite = null;
        }

        public void Dispose() { Close(); }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand command;
        internal OleDbParameterCollection(SqliteCommand command) { this.command = command; }

        /// <summary>The name is ignored: OleDb binds '?' by position.</summary>
        public SqliteParameter AddWithValue(string parameterName, object value)
        {
            var p = new SqliteParameter { Value = value };
            command.Parameters.Add(p);
            return p;
        }
    }

    public class OleDbCommand : IDisposable
    {
        private readonly SqliteCommand command = new SqliteCommand();

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            // The SQLite connection is read only once, here, so a command made before Open stays
            // unconnected and a null connection throws, while System.Data.OleDb accepts null and
            // uses the connection as it stands when the command runs.
            command.Connection = connection.Sqlite;
            Parameters = new OleDbParameterCollection(command);
        }

        public string CommandText
        {
            get { return command.CommandText; }
            set { command.CommandText = value; }
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbDataReader ExecuteReader()
        {
            try { return new OleDbDataReader(command.ExecuteReader()); }
            catch (SqliteException ex) { throw new OleDbException(ex.Message, ex); }
        }

        public int ExecuteNonQuery()
        {
            try { return command.ExecuteNonQuery(); }
            catch (SqliteException ex) { throw new OleDbException(ex.Message, ex); }
        }

        public void Dispose() { command.Dispose(); }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;
        internal OleDbDataReader(SqliteDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }

        public object this[string name] { get { return Value(reader.GetOrdinal(name)); } }

        public int GetOrdinal(string name) { return reader.GetOrdinal(name); }

        public bool IsDBNull(int i) { return reader.IsDBNull(i); }

        public string GetString(int i) { return (string)reader.GetValue(i); }

        public int GetInt32(int i) { return (int)Value(i); }

        private object Value(int i)
        {
            object v = reader.GetValue(i);
            return v is long ? (object)checked((int)(long)v) : v;
        }

        public void Close() { reader.Close(); }

        public void Dispose() { reader.Dispose(); }
    }
}
