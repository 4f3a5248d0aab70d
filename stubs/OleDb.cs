// Stand-in for the Jet OLE DB provider, which does not exist here: the System.Data.OleDb members that
// frmmain.cs calls, handing on to SQLite through Mono.Data.Sqlite. The Data Source comes from the
// code's own connection string; the ? parameters bind in order; @@IDENTITY is the row last inserted
// on the connection; SQLite's errors come back as OleDbException with Errors.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb {
    /// <summary>
    /// Only four type codes exist here, while the real OleDbType has many more.
    /// </summary>
    public enum OleDbType { Date, Integer, SmallInt, VarChar }

    public sealed class OleDbError {
        private string message;

        internal OleDbError(string message) {
            this.message = message;
        }

        public override string ToString() {
            return message;
        }
    }

    public sealed class OleDbException : Exception {
        public readonly List<OleDbError> Errors = new List<OleDbError>();

        internal OleDbException(Exception inner) : base(inner.Message, inner) {
            Errors.Add(new OleDbError(inner.Message));
        }
    }

    public sealed class OleDbConnection : IDisposable {
        internal SqliteConnection Connection;

        public OleDbConnection(string connectionString) {
            string path = Regex.Match(connectionString, "Data Source=([^;]*)").Groups[1].Value.Replace('\\', '/');
            Connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
        }

        public void Open() {
            try {
                Connection.Open();
            }
            catch (SqliteException e) {
                throw new OleDbException(e);
            }
        }

        public OleDbCommand CreateCommand() {
            return new OleDbCommand(null, this);
        }

        public void Dispose() {
            Connection.Dispose();
        }
    }

    public sealed class OleDbParameter {
        public string ParameterName;
        public object Value;

        /// <summary>
        /// The type is dropped here, unlike the real OleDbParameter, which keeps it as OleDbType.
        /// </summary>
        public OleDbParameter(string name, OleDbType type) {
            ParameterName = name;
        }

        /// <summary>
        /// The size is ignored here, while the real class stores it in Size.
        /// </summary>
        public OleDbParameter(string name, OleDbType type, int size) : this(name, type) {
        }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter> {
        public new OleDbParameter Add(OleDbParameter parameter) {
            base.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// A name not in the collection gives null here, where the real collection throws
        /// IndexOutOfRangeException.
        /// </summary>
        public OleDbParameter this[string name] {
            get { return Find(p => p.ParameterName == name); }
        }
    }

    public sealed class OleDbCommand : IDisposable {
        private OleDbConnection connection;
        public string CommandText;
        public CommandType CommandType;
        public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

        public OleDbCommand(string commandText, OleDbConnection connection) {
            CommandText = commandText;
            this.connection = connection;
        }

        internal SqliteCommand Build() {
            SqliteCommand command = connection.Connection.CreateCommand();
            int index = 0;
            command.CommandText = Regex.Replace(CommandText.Replace("@@IDENTITY", "last_insert_rowid()"), @"\?", m => "@p" + index++);
            for (int i = 0; i < Parameters.Count; i++) {
                command.Parameters.AddWithValue("@p" + i, Parameters[i].Value);
            }
            return command;
        }

        public int ExecuteNonQuery() {
            try {
                return Build().ExecuteNonQuery();
            }
            catch (SqliteException e) {
                throw new OleDbException(e);
            }
        }

        public object ExecuteScalar() {
            try {
                return Build().ExecuteScalar();
            }
            catch (SqliteException e) {
                throw new OleDbException(e);
            }
        }

        public void Dispose() {
        }
    }

    public sealed class OleDbDataAdapter {
        public OleDbCommand SelectCommand;

        public OleDbDataAdapter() {
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection) {
            SelectCommand = new OleDbCommand(selectCommandText, connection);
        }

        public int Fill(DataSet dataSet) {
            return Fill(dataSet, "Table");
        }

        // Opens a closed connection and closes it again, as the code's callers expect.
        public int Fill(DataSet dataSet, string srcTable) {
            try {
                return new SqliteDataAdapter(SelectCommand.Build()).Fill(dataSet, srcTable);
            }
            catch (SqliteException e) {
                throw new OleDbException(e);
            }
        }
    }
}
