// Stand-in for SQL Server, which can't run here: the System.Data.SqlClient types that the face
// recognition program calls, handing each call on to SQLite through Mono.Data.Sqlite. A connection
// string's server must be this machine (localhost, ".", "(local)", 127.0.0.1 or the host's name,
// with or without an instance); its Initial Catalog names the SQLite file CATALOG.db in the folder
// that the environment variable SQL_DATA_DIR names, else the program's own folder. No public
// member exposes a System.Data type, so a program over it need not reference System.Data.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public class SqlException : Exception
    {
        internal SqlException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class SqlConnection : IDisposable
    {
        private static readonly string[] ThisMachine = { "localhost", ".", "(local)", "127.0.0.1", Environment.MachineName.ToLowerInvariant() };
        private readonly string _connectionString;
        internal SqliteConnection Inner;

        public SqlConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Opens the catalog's SQLite file, which must exist, in WAL mode, so that a reader left
        /// open does not hold back writes; writers on other connections wait for each other up to
        /// five seconds.
        /// </summary>
        public void Open()
        {
            SqliteConnectionStringBuilder settings = new SqliteConnectionStringBuilder(_connectionString);
            string server = Convert.ToString(settings["Data Source"]).Split('\\')[0].ToLowerInvariant();
            if (Array.IndexOf(ThisMachine, server) < 0)
            {
                throw new SqlException("A network-related error occurred: the server " + server + " was not found; only this machine serves databases here.", null);
            }
            string catalog = Convert.ToString(settings["Initial Catalog"]);
            string folder = Environment.GetEnvironmentVariable("SQL_DATA_DIR");
            string file = Path.Combine(string.IsNullOrEmpty(folder) ? AppDomain.CurrentDomain.BaseDirectory : folder, catalog + ".db");
            if (!File.Exists(file))
            {
                throw new SqlException("Cannot open database \"" + catalog + "\" requested by the login (" + file + " is missing).", null);
            }
            Inner = new SqliteConnection("Data Source=" + file + ";Version=3;Journal Mode=Wal");
            Inner.Open();
            using (SqliteCommand timeout = new SqliteCommand("PRAGMA busy_timeout = 5000", Inner))
            {
                timeout.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            if (Inner != null)
            {
                Inner.Close();
            }
        }

        public SqlTransaction BeginTransaction()
        {
            // A deferred transaction, as SQL Server begins one: it takes no lock until it is used.
            return new SqlTransaction(Inner.BeginTransaction(IsolationLevel.ReadCommitted));
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class SqlTransaction : IDisposable
    {
        private readonly SqliteTransaction _inner;

        internal SqlTransaction(SqliteTransaction inner)
        {
            _inner = inner;
        }

        internal SqliteTransaction Inner
        {
            get { return _inner; }
        }

        public void Commit()
        {
            _inner.Commit();
        }

        public void Rollback()
        {
            _inner.Rollback();
        }

        public void Dispose()
        {
            _inner.Dispose();
        }
    }

    public class SqlParameterCollection
    {
        private readonly SqliteCommand _command;

        internal SqlParameterCollection(SqliteCommand command)
        {
            _command = command;
        }

        /// <summary>
        /// A name without its @ is taken with it, as SQL Server does.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            _command.Parameters.AddWithValue(parameterName.StartsWith("@") ? parameterName : "@" + parameterName, value);
        }

        public void Clear()
        {
            _command.Parameters.Clear();
        }
    }

    public class SqlCommand : IDisposable
    {
        private readonly SqliteCommand _inner;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            _inner = new SqliteCommand(cmdText, connection == null ? null : connection.Inner);
            Parameters = new SqlParameterCollection(_inner);
        }

        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction)
            : this(cmdText, connection)
        {
            _inner.Transaction = transaction.Inner;
        }

        public SqlParameterCollection Parameters { get; private set; }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(Run(() => _inner.ExecuteReader()));
        }

        public int ExecuteNonQuery()
        {
            return Run(() => _inner.ExecuteNonQuery());
        }

        public void Dispose()
        {
            _inner.Dispose();
        }

        private static T Run<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (SqliteException e)
            {
                throw new SqlException(e.Message, e);
            }
        }
    }

    public class SqlDataReader : IDisposable
    {
        private readonly SqliteDataReader _inner;

        internal SqlDataReader(SqliteDataReader inner)
        {
            _inner = inner;
        }

        public bool HasRows { get { return _inner.HasRows; } }

        public object this[string name] { get { return _inner[name]; } }

        public bool Read()
        {
            return _inner.Read();
        }

        public void Dispose()
        {
            _inner.Dispose();
        }
    }
}
