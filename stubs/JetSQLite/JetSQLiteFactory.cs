// Stand-in for the Microsoft Jet OLE DB engine (Windows-only): JetSQLite is a small ADO.NET provider
// (factory, connection, command, parameter, data adapter) that runs the Access SQL of
// TalleLor.Components' AccessDAL on a SQLite file through System.Data.SQLite. It is registered in
// web.config under the invariant name "JetSQLite"; the shop's config names that provider on this machine.
// Like Jet it opens an existing database file only, binds parameters by position, turns text sent to
// Date/Time and Yes/No columns into dates and booleans, and returns Jet's types (no 64-bit integers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace JetSQLite
{
    public sealed class JetSQLiteFactory : DbProviderFactory
    {
        public static readonly JetSQLiteFactory Instance = new JetSQLiteFactory();

        public override DbConnection CreateConnection() { return new JetSQLiteConnection(); }
        public override DbDataAdapter CreateDataAdapter() { return new JetSQLiteDataAdapter(); }
    }

    public sealed class JetSQLiteConnection : DbConnection
    {
        string connectionString = "";
        SQLiteConnection inner;

        // column types per database file, valid for one SQLite schema version
        static readonly Dictionary<string, KeyValuePair<long, Dictionary<string, Dictionary<string, string>>>> schemas =
            new Dictionary<string, KeyValuePair<long, Dictionary<string, Dictionary<string, string>>>>();

        /// <summary>A Jet connection string: only Data Source is used (Provider and the rest are ignored).</summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (inner != null) throw new InvalidOperationException("The connection is open.");
                connectionString = value ?? "";
            }
        }

        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b.ConnectionString = connectionString;
                object path;
                if (!b.TryGetValue("Data Source", out path)) return "";
                string s = path.ToString();
                return Path.DirectorySeparatorChar == '/' ? s.Replace('\\', '/') : s;
            }
        }

        public override string Database { get { return ""; } }
        public override string ServerVersion { get { return inner == null ? "" : inner.ServerVersion; } }
        public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : inner.State; } }

        internal SQLiteConnection Inner
        {
            get
            {
                if (State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
                return inner;
            }
        }

        public override void Open()
        {
            if (inner != null) throw new InvalidOperationException("The connection is already open.");
            string file = DataSource;
            if (!File.Exists(file)) throw new FileNotFoundException("Could not find file '" + file + "'.", file);
            SQLiteConnectionStringBuilder b = new SQLiteConnectionStringBuilder();
            b.DataSource = file;
            b.FailIfMissing = true;
            b.Pooling = false;
            SQLiteConnection c = new SQLiteConnection(b.ConnectionString);
            c.Open();
            c.BusyTimeout = 10000;
            inner = c;
        }

        public override void Close()
        {
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { JetSQLiteCommand c = new JetSQLiteCommand(); c.Connection = this; return c; }

        /// <summary>The declared type of a column of the table (of any table when table is null or unknown), or null.</summary>
        internal string ColumnType(string table, string column)
        {
            if (column == null) return null;
            Dictionary<string, Dictionary<string, string>> tables = Schema();
            Dictionary<string, string> cols;
            string type;
            if (table != null && tables.TryGetValue(table, out cols))
                return cols.TryGetValue(column, out type) ? type : null;
            string found = null;
            foreach (Dictionary<string, string> c in tables.Values)
            {
                if (!c.TryGetValue(column, out type)) continue;
                if (StoredValue.IsDate(type) || StoredValue.IsBit(type)) return type;
                found = type;
            }
            return found;
        }

        Dictionary<string, Dictionary<string, string>> Schema()
        {
            long version;
            using (SQLiteCommand v = new SQLiteCommand("PRAGMA schema_version", Inner))
                version = Convert.ToInt64(v.ExecuteScalar());
            string key = DataSource;
            lock (schemas)
            {
                KeyValuePair<long, Dictionary<string, Dictionary<string, string>>> entry;
                if (schemas.TryGetValue(key, out entry) && entry.Key == version) return entry.Value;
                Dictionary<string, Dictionary<string, string>> tables = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
                using (SQLiteCommand q = new SQLiteCommand("SELECT m.name, p.name, p.type FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table'", Inner))
                using (SQLiteDataReader r = q.ExecuteReader())
                {
                    while (r.Read())
                    {
                        Dictionary<string, string> cols;
                        if (!tables.TryGetValue(r.GetString(0), out cols))
                            tables[r.GetString(0)] = cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        cols[r.GetString(1)] = r.GetString(2).ToUpperInvariant();
                    }
                }
                schemas[key] = new KeyValuePair<long, Dictionary<string, Dictionary<string, string>>>(version, tables);
                return tables;
            }
        }
    }

    public sealed class JetSQLiteParameter : DbParameter
    {
        string name = "", sourceColumn = "";
        public JetSQLiteParameter() { DbType = DbType.String; Direction = ParameterDirection.Input; SourceVersion = DataRowVersion.Current; }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return name; } set { name = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get { return sourceColumn; } set { sourceColumn = value ?? ""; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public sealed class JetSQLiteParameterCollection : DbParameterCollection
    {
        readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count { get { return items.Count; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override object SyncRoot { get { return items; } }

        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(items[i].ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
        public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
    }

    public sealed class JetSQLiteDataAdapter : DbDataAdapter
    {
    }
}
