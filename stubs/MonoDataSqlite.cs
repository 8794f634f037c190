// Stand-in for Mono.Data.Sqlite: a thin hand-on to Microsoft.Data.Sqlite, with the members the game calls.
namespace Mono.Data.Sqlite
{
    public class SqliteConnection : System.IDisposable
    {
        private readonly Microsoft.Data.Sqlite.SqliteConnection mConn;

        // Mono's form "URI=file:/path/x.db" becomes Microsoft's "Data Source=/path/x.db".
        public SqliteConnection(string connectionString)
        {
            mConn = new Microsoft.Data.Sqlite.SqliteConnection(connectionString.Replace("URI=file:", "Data Source="));
        }

        public void Open() { mConn.Open(); }
        public void Close() { mConn.Close(); }
        public void Dispose() { mConn.Dispose(); }
        public SqliteCommand CreateCommand() { return new SqliteCommand(mConn.CreateCommand()); }
    }

    public class SqliteCommand
    {
        private readonly Microsoft.Data.Sqlite.SqliteCommand mCmd;

        internal SqliteCommand(Microsoft.Data.Sqlite.SqliteCommand cmd) { mCmd = cmd; }

        /// <summary>
        /// CommandText can only be set here, unlike Mono.Data.Sqlite, where it can also be read.
        /// </summary>
        public string CommandText { set { mCmd.CommandText = value; } }
        public SqliteDataReader ExecuteReader() { return new SqliteDataReader(mCmd.ExecuteReader()); }
    }

    public class SqliteDataReader : System.IDisposable
    {
        private readonly Microsoft.Data.Sqlite.SqliteDataReader mReader;

        internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader) { mReader = reader; }

        public bool HasRows { get { return mReader.HasRows; } }
        public bool Read() { return mReader.Read(); }
        public int GetInt32(int i) { return mReader.GetInt32(i); }
        public short GetInt16(int i) { return mReader.GetInt16(i); }
        public string GetString(int i) { return mReader.GetString(i); }
        public void Dispose() { mReader.Dispose(); }
    }
}
