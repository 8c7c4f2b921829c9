// Stand-in for System.Data.OleDb, which Mono does not implement: the Access engine is not on this
// machine. Compiled into the service only off Windows. The database that the connection string's
// Data Source names is a SQLite file, opened through Mono.Data.Sqlite; `?` binds by position.
// DbDataAdapter's own Fill and Update run the designer's table mappings and parameters.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal enum OleDbType
    {
        SmallInt = 2,
        Integer = 3,
        Boolean = 11,
        VarWChar = 202,
        LongVarWChar = 203
    }

    internal class OleDbConnection : DbConnection
    {
        private SqliteConnection Sqlite;

        public override string ConnectionString { get; set; } = string.Empty;

        public override string Database => string.Empty;

        public override string DataSource => (string)new DbConnectionStringBuilder { ConnectionString = ConnectionString }["Data Source"];

        public override string ServerVersion => Sqlite?.ServerVersion;

        public override ConnectionState State => Sqlite?.State ?? ConnectionState.Closed;

        public override void Open()
        {
            SqliteConnectionStringBuilder Builder = new SqliteConnectionStringBuilder { DataSource = DataSource, FailIfMissing = true };
            Sqlite = new SqliteConnection(Builder.ConnectionString);
            Sqlite.Open();
        }

        public override void Close()
        {
            Sqlite?.Dispose();
            Sqlite = null;
        }

        internal SqliteCommand CreateSqliteCommand(OleDbCommand Command)
        {
            SqliteCommand Statement = new SqliteCommand(Command.CommandText, Sqlite);
            foreach (OleDbParameter Parameter in Command.Parameters)
            {
                // Only each value is passed on, by position; OleDbType, Size and name are ignored
                // here, whereas System.Data.OleDb converts each value to its parameter's
                // OleDbType.
                Statement.Parameters.Add(new SqliteParameter { Value = Parameter.Value ?? DBNull.Value });
            }
            return Statement;
        }

        protected override DbCommand CreateDbCommand() => new OleDbCommand { Connection = this };

        /// <summary>
        /// Transactions throw NotSupportedException in this stub, unlike System.Data.OleDb, which
        /// begins one on the open connection.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();

        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
    }

    internal class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection ParameterCollection = new OleDbParameterCollection();

        public override string CommandText { get; set; } = string.Empty;

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public new OleDbConnection Connection { get; set; }

        public new OleDbParameterCollection Parameters => ParameterCollection;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.None;

        protected override DbConnection DbConnection
        {
            get => Connection;
            set => Connection = (OleDbConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => ParameterCollection;

        protected override DbTransaction DbTransaction { get; set; }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Connection.CreateSqliteCommand(this).ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand Command = Connection.CreateSqliteCommand(this))
            {
                return Command.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand Command = Connection.CreateSqliteCommand(this))
            {
                return Command.ExecuteScalar();
            }
        }

        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        /// <summary>
        /// Cancel and Prepare do nothing in this stub; System.Data.OleDb's Prepare asks the
        /// provider for a prepared statement.
        /// </summary>
        public override void Cancel() { }

        public override void Prepare() { }
    }

    internal class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }

        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
        {
            ParameterName = name;
            OleDbType = dataType;
            Size = size;
            SourceColumn = srcColumn;
        }

        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
            : this(parameterName, dbType, size, srcColumn)
        {
            Direction = direction;
            IsNullable = isNullable;
            SourceVersion = srcVersion;
            Value = value;
        }

        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, byte precision,
            byte scale, string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
            : this(parameterName, dbType, size, direction, false, precision, scale, sourceColumn, sourceVersion, value)
        {
            SourceColumnNullMapping = sourceColumnNullMapping;
        }

        /// <summary>
        /// OleDbType and DbType are separate properties here; in System.Data.OleDb, setting either
        /// one also sets the other.
        /// </summary>
        public OleDbType OleDbType { get; set; } = OleDbType.VarWChar;

        public override DbType DbType { get; set; } = DbType.String;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; } = string.Empty;

        public override int Size { get; set; }

        public override string SourceColumn { get; set; } = string.Empty;

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType() => DbType = DbType.String;
    }

    internal class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public override int Count => Items.Count;

        public override object SyncRoot => ((ICollection)Items).SyncRoot;

        public override int Add(object value)
        {
            Items.Add((OleDbParameter)value);
            return Items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object Value in values)
            {
                Add(Value);
            }
        }

        public override void Clear() => Items.Clear();

        public override bool Contains(object value) => Items.Contains(value as OleDbParameter);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)Items).CopyTo(array, index);

        public override IEnumerator GetEnumerator() => Items.GetEnumerator();

        public override int IndexOf(object value) => Items.IndexOf(value as OleDbParameter);

        public override int IndexOf(string parameterName) => Items.FindIndex(Item => Item.ParameterName == parameterName);

        public override void Insert(int index, object value) => Items.Insert(index, (OleDbParameter)value);

        public override void Remove(object value) => Items.Remove(value as OleDbParameter);

        public override void RemoveAt(int index) => Items.RemoveAt(index);

        public override void RemoveAt(string parameterName) => RemoveAt(IndexOf(parameterName));

        protected override DbParameter GetParameter(int index) => Items[index];

        protected override DbParameter GetParameter(string parameterName) => Items[IndexOf(parameterName)];

        protected override void SetParameter(int index, DbParameter value) => Items[index] = (OleDbParameter)value;

        protected override void SetParameter(string parameterName, DbParameter value) => SetParameter(IndexOf(parameterName), value);
    }

    /// <summary>
    /// No constructors but the default and no OleDbCommand-typed command properties here, unlike
    /// System.Data.OleDb's adapter; commands go through DbDataAdapter's DbCommand properties.
    /// </summary>
    internal class OleDbDataAdapter : DbDataAdapter
    {
    }
}
