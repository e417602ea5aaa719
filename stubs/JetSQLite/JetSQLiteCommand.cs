// Stand-in for the Microsoft Jet OLE DB engine (Windows-only), part of the JetSQLite provider: the command
// (translates Access SQL, binds parameters by position) and the data reader (Jet's value types).
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Text;
using System.Collections.Generic;

namespace JetSQLite
{
    public sealed class JetSQLiteCommand : DbCommand
    {
        JetSQLiteConnection connection;
        readonly JetSQLiteParameterCollection parameters = new JetSQLiteParameterCollection();
        string commandText = "";

        public JetSQLiteCommand() { CommandTimeout = 30; CommandType = CommandType.Text; }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (JetSQLiteConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new JetSQLiteParameter(); }

        SQLiteCommand Build(TranslatedSql tr)
        {
            if (connection == null) throw new InvalidOperationException("The Connection property has not been initialized.");
            SQLiteCommand cmd = new SQLiteCommand(tr.Sql, connection.Inner);
            cmd.Transaction = DbTransaction as SQLiteTransaction;
            cmd.CommandTimeout = CommandTimeout;
            for (int i = 0; i < tr.ParamColumns.Count; i++)
            {
                if (i >= parameters.Count) throw new InvalidOperationException("No value given for one or more required parameters.");
                string type = connection.ColumnType(tr.Table, tr.ParamColumns[i]);
                cmd.Parameters.Add(new SQLiteParameter("@p" + i, StoredValue.For(parameters[i].Value, type)));
            }
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            TranslatedSql tr = AccessSql.Translate(commandText);
            if (tr.AlterColumn != null) return AlterColumn(tr);
            using (SQLiteCommand cmd = Build(tr)) return cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (SQLiteCommand cmd = Build(AccessSql.Translate(commandText))) return StoredValue.Jet(cmd.ExecuteScalar());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SQLiteCommand cmd = Build(AccessSql.Translate(commandText));
            return new JetSQLiteDataReader(cmd.ExecuteReader(behavior), cmd);
        }

        // SQLite has no ALTER COLUMN: the table is built again with the column's new type and its rows copied over.
        int AlterColumn(TranslatedSql tr)
        {
            SQLiteConnection c = connection.Inner;
            string create;
            using (SQLiteCommand q = new SQLiteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE", c))
            {
                q.Parameters.AddWithValue("@t", tr.Table);
                create = q.ExecuteScalar() as string;
            }
            if (create == null) throw new InvalidOperationException("The table '" + tr.Table + "' does not exist.");
            string temp = tr.Table + "_jet_alter";
            List<Token> t = AccessSql.Tokenize(create);
            StringBuilder sb = new StringBuilder();
            int depth = 0;
            bool named = false, itemStart = false, skipping = false, found = false;
            foreach (Token tok in t)
            {
                if (!named && depth == 0 && (tok.Kind == TokenKind.Word || tok.Kind == TokenKind.Bracket) && !tok.Is("CREATE") && !tok.Is("TABLE"))
                {
                    named = true;
                    sb.Append("[").Append(temp).Append("]");
                    continue;
                }
                if (tok.IsOp("(")) depth++;
                else if (tok.IsOp(")")) depth--;
                if ((depth == 1 && tok.IsOp(",")) || (depth == 0 && tok.IsOp(")"))) skipping = false;
                if (skipping) continue;
                sb.Append(tok.Text);
                if (depth == 1 && (tok.IsOp("(") || tok.IsOp(","))) { itemStart = true; continue; }
                if (itemStart && tok.Kind != TokenKind.Space)
                {
                    itemStart = false;
                    string name = tok.Kind == TokenKind.Bracket ? tok.Text.Substring(1, tok.Text.Length - 2) : tok.Text;
                    if (string.Equals(name, tr.AlterColumn, StringComparison.OrdinalIgnoreCase))
                    {
                        sb.Append(' ').Append(tr.AlterType);
                        skipping = found = true;
                    }
                }
            }
            if (!found) throw new InvalidOperationException("The column '" + tr.AlterColumn + "' does not exist in '" + tr.Table + "'.");
            using (SQLiteTransaction tx = c.BeginTransaction())
            {
                foreach (string sql in new string[] {
                    sb.ToString(),
                    "INSERT INTO [" + temp + "] SELECT * FROM [" + tr.Table + "]",
                    "DROP TABLE [" + tr.Table + "]",
                    "ALTER TABLE [" + temp + "] RENAME TO [" + tr.Table + "]" })
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, c, tx)) cmd.ExecuteNonQuery();
                }
                tx.Commit();
            }
            return 0;
        }
    }

    /// <summary>How Jet stores and returns values.</summary>
    internal static class StoredValue
    {
        public static bool IsDate(string type) { return type != null && (type.Contains("DATE") || type.Contains("TIME")); }
        public static bool IsBit(string type) { return type == "BIT" || type == "YESNO" || type == "LOGICAL" || type == "BOOL" || type == "BOOLEAN"; }

        /// <summary>The value to store for a parameter bound to a column of the given declared type.</summary>
        public static object For(object value, string type)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString(AccessSql.DateFormat, CultureInfo.InvariantCulture);
            if (value is Enum) return Convert.ToInt32(value);
            if (value is decimal) return (double)(decimal)value;
            string s = value as string;
            if (s != null && IsDate(type))
            {
                // Jet reads text as a date in the regional format, which is what DateTime.ToString() wrote.
                DateTime d;
                if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                    || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d))
                    return d.ToString(AccessSql.DateFormat, CultureInfo.InvariantCulture);
                throw new InvalidCastException("Data type mismatch in criteria expression.");
            }
            if (s != null && IsBit(type))
            {
                bool b;
                double n;
                if (bool.TryParse(s.Trim(), out b)) return b;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out n)) return n != 0;
                throw new InvalidCastException("Data type mismatch in criteria expression.");
            }
            return value;
        }

        /// <summary>Jet has no 64-bit integers: its Long (Int32) is returned where SQLite gives Int64.</summary>
        public static object Jet(object value)
        {
            if (value is long)
            {
                long l = (long)value;
                if (l >= int.MinValue && l <= int.MaxValue) return (int)l;
                return (double)l;
            }
            return value;
        }
    }

    public sealed class JetSQLiteDataReader : DbDataReader
    {
        readonly SQLiteDataReader inner;
        readonly SQLiteCommand command;

        internal JetSQLiteDataReader(SQLiteDataReader inner, SQLiteCommand command) { this.inner = inner; this.command = command; }

        public override int Depth { get { return inner.Depth; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override void Close()
        {
            inner.Close();
            command.Dispose();
        }

        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { Type t = inner.GetFieldType(ordinal); return t == typeof(long) ? typeof(int) : t; }
        public override object GetValue(int ordinal) { return StoredValue.Jet(inner.GetValue(ordinal)); }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override DataTable GetSchemaTable()
        {
            DataTable schema = inner.GetSchemaTable();
            if (schema != null && schema.Columns.Contains("DataType"))
                foreach (DataRow row in schema.Rows)
                    if ((row["DataType"] as Type) == typeof(long)) row["DataType"] = typeof(int);
            return schema;
        }
    }
}
