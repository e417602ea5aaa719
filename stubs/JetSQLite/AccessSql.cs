// Stand-in for the Microsoft Jet OLE DB engine (Windows-only), part of the JetSQLite provider:
// rewrites the Access SQL forms that TalleLor.Components' AccessDAL uses into SQLite SQL.
// Only those forms are handled: Top n, #date# literals, Year()/Month()/Day()/Len()/Now, Delete * From,
// '...' + x string joins, ORDER BY before UNION, Counter/Memo column types, Alter/Drop Column, and
// positional @name / ? parameters (OLE DB binds by position). True/False are SQLite keywords already.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace JetSQLite
{
    internal enum TokenKind { Space, Word, Number, String, Bracket, Date, Param, Op }

    internal sealed class Token
    {
        public TokenKind Kind;
        public string Text;
        public Token(TokenKind kind, string text) { Kind = kind; Text = text; }
        public bool Is(string word) { return Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsOp(string op) { return Kind == TokenKind.Op && Text == op; }
    }

    /// <summary>The SQLite text of one Access statement, with the column each parameter is set to or compared with.</summary>
    internal sealed class TranslatedSql
    {
        public string Sql;
        public string Verb;                 // first word, upper case
        public string Table;                // the table of an INSERT/UPDATE/ALTER, else null
        public List<string> ParamColumns = new List<string>();   // by position; null when unknown
        public string AlterColumn;          // ALTER TABLE t ALTER COLUMN c type: c
        public string AlterType;            //   and the new type
    }

    internal static class AccessSql
    {
        // Dates are kept as ISO text, which SQLite's date functions and System.Data.SQLite's DATETIME reader both read.
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        const string NowSql = "strftime('%Y-%m-%d %H:%M:%S','now','localtime')";

        public static List<Token> Tokenize(string sql)
        {
            List<Token> list = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(sql[i])) i++;
                    list.Add(new Token(TokenKind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'')
                {
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { i += 2; continue; } i++; break; }
                        i++;
                    }
                    list.Add(new Token(TokenKind.String, sql.Substring(start, i - start)));
                }
                else if (c == '[' || c == '#' || c == '"')
                {
                    // [name] and SQLite's "name" are identifiers, #...# an Access date
                    char end = c == '[' ? ']' : c;
                    int close = sql.IndexOf(end, i + 1);
                    if (close < 0) throw new FormatException("Unclosed " + c + " in: " + sql);
                    i = close + 1;
                    list.Add(new Token(c == '#' ? TokenKind.Date : TokenKind.Bracket, sql.Substring(start, i - start)));
                }
                else if (c == '@' || c == '?')
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
                    list.Add(new Token(TokenKind.Param, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    list.Add(new Token(TokenKind.Number, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_')) i++;
                    list.Add(new Token(TokenKind.Word, sql.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < n ? sql.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||") i += 2; else i++;
                    list.Add(new Token(TokenKind.Op, sql.Substring(start, i - start)));
                }
            }
            return list;
        }

        /// <summary>Reads an Access #date# literal (US or ISO order, else the current culture) as a date.</summary>
        public static DateTime ParseDate(string text)
        {
            DateTime d;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new FormatException("Syntax error in date in query expression '#" + text + "#'.");
        }

        static int Next(List<Token> t, int i)
        {
            for (i++; i < t.Count; i++) if (t[i].Kind != TokenKind.Space) return i;
            return -1;
        }

        static int Prev(List<Token> t, int i)
        {
            for (i--; i >= 0; i--) if (t[i].Kind != TokenKind.Space) return i;
            return -1;
        }

        static int MatchingClose(List<Token> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")") && --depth == 0) return i;
            }
            return t.Count;
        }

        static string Name(Token tok)
        {
            if (tok.Kind == TokenKind.Bracket) return tok.Text.Substring(1, tok.Text.Length - 2);
            if (tok.Kind == TokenKind.Word) return tok.Text;
            return null;
        }

        public static TranslatedSql Translate(string sql)
        {
            List<Token> t = Tokenize(sql);
            TranslatedSql r = new TranslatedSql();
            int first = t.Count > 0 && t[0].Kind != TokenKind.Space ? 0 : Next(t, 0);
            r.Verb = first < 0 ? "" : t[first].Text.ToUpperInvariant();

            MapParameters(t, first, r);

            if (r.Verb == "CREATE" || r.Verb == "ALTER")
            {
                foreach (Token tok in t)
                {
                    if (tok.Is("Counter")) tok.Text = "INTEGER PRIMARY KEY AUTOINCREMENT";
                    else if (tok.Is("Memo")) tok.Text = "TEXT";
                }
            }
            if (r.Verb == "ALTER")
            {
                // Alter Table t {add|drop|alter} Column c type
                int tab = Next(t, Next(t, first));
                r.Table = Name(t[tab]);
                int action = Next(t, tab), col = Next(t, Next(t, action));
                if (t[action].Is("drop"))
                    t.RemoveRange(col + 1, t.Count - col - 1);
                else if (t[action].Is("alter"))
                {
                    r.AlterColumn = Name(t[col]);
                    StringBuilder type = new StringBuilder();
                    for (int i = col + 1; i < t.Count; i++) type.Append(t[i].Text);
                    r.AlterType = type.ToString().Trim();
                }
            }

            for (int i = 0; i < t.Count; i++)
            {
                Token tok = t[i];
                if (tok.Kind == TokenKind.Date)
                {
                    tok.Kind = TokenKind.String;
                    tok.Text = "'" + ParseDate(tok.Text.Substring(1, tok.Text.Length - 2)).ToString(DateFormat, CultureInfo.InvariantCulture) + "'";
                }
                else if (tok.Is("Delete"))
                {
                    int star = Next(t, i);
                    if (star >= 0 && t[star].IsOp("*")) t.RemoveAt(star);
                }
                else if (tok.Is("select"))
                {
                    int top = Next(t, i);
                    if (top >= 0 && t[top].Is("top"))
                    {
                        int num = Next(t, top);
                        string count = t[num].Text;
                        // the select ends at the ")" that closes it, or at the end of the statement
                        int depth = 0, end = num + 1;
                        for (; end < t.Count; end++)
                        {
                            if (t[end].IsOp("(")) depth++;
                            else if (t[end].IsOp(")") && --depth < 0) break;
                        }
                        t.Insert(end, new Token(TokenKind.Word, " LIMIT " + count + " "));
                        t.RemoveRange(top, num - top + 1);
                    }
                }
                else if ((tok.Is("Year") || tok.Is("Month") || tok.Is("Day")) && Next(t, i) >= 0 && t[Next(t, i)].IsOp("("))
                {
                    int open = Next(t, i);
                    int close = MatchingClose(t, open);
                    string part = tok.Is("Year") ? "%Y" : tok.Is("Month") ? "%m" : "%d";
                    if (close < t.Count) t[close] = new Token(TokenKind.Op, ") AS INTEGER)");
                    t[open] = new Token(TokenKind.Op, "(strftime('" + part + "',");
                    tok.Text = "CAST";
                }
                else if (tok.Is("Len") && Next(t, i) >= 0 && t[Next(t, i)].IsOp("("))
                {
                    tok.Text = "length";
                }
                else if (tok.Is("Now") && (Prev(t, i) < 0 || !t[Prev(t, i)].IsOp(".")))
                {
                    int open = Next(t, i);
                    if (open >= 0 && t[open].IsOp("(") && Next(t, open) >= 0 && t[Next(t, open)].IsOp(")"))
                        t.RemoveRange(open, Next(t, open) - open + 1);
                    tok.Text = NowSql;
                }
                else if (tok.IsOp("+"))
                {
                    int p = Prev(t, i), q = Next(t, i);
                    if ((p >= 0 && t[p].Kind == TokenKind.String) || (q >= 0 && t[q].Kind == TokenKind.String)) tok.Text = "||";
                }
            }

            DropOrderByBeforeUnion(t);

            StringBuilder sb = new StringBuilder();
            int n = 0;
            foreach (Token tok in t)
            {
                if (tok.Kind == TokenKind.Param) sb.Append("@p").Append(n++);
                else sb.Append(tok.Text);
            }
            r.Sql = sb.ToString();
            return r;
        }

        // Jet accepts "... Order By x UNION SELECT ..."; SQLite allows ORDER BY only after the last select.
        static void DropOrderByBeforeUnion(List<Token> t)
        {
            int depth = 0, orderAt = -1;
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].IsOp("(")) depth++;
                else if (t[i].IsOp(")")) depth--;
                else if (depth == 0 && t[i].Is("order") && Next(t, i) >= 0 && t[Next(t, i)].Is("by")) orderAt = i;
                else if (depth == 0 && t[i].Is("union") && orderAt >= 0)
                {
                    t.RemoveRange(orderAt, i - orderAt);
                    t.Insert(orderAt, new Token(TokenKind.Space, " "));
                    i = orderAt + 1;
                    orderAt = -1;
                }
            }
        }

        // Finds, for each parameter in order, the column it is stored in or compared with.
        static void MapParameters(List<Token> t, int first, TranslatedSql r)
        {
            Dictionary<int, string> byToken = new Dictionary<int, string>();
            if (r.Verb == "INSERT")
            {
                int into = Next(t, first);
                int tab = Next(t, into);
                r.Table = Name(t[tab]);
                int open = Next(t, tab);
                if (open >= 0 && t[open].IsOp("("))
                {
                    List<string> cols = new List<string>();
                    int close = MatchingClose(t, open);
                    for (int i = open + 1; i < close; i++) if (Name(t[i]) != null) cols.Add(Name(t[i]));
                    int values = Next(t, close);
                    int vopen = values >= 0 ? Next(t, values) : -1;
                    if (vopen >= 0 && t[vopen].IsOp("("))
                    {
                        int vclose = MatchingClose(t, vopen), index = 0, depth = 0;
                        for (int i = vopen + 1; i < vclose; i++)
                        {
                            if (t[i].IsOp("(")) depth++;
                            else if (t[i].IsOp(")")) depth--;
                            else if (t[i].IsOp(",") && depth == 0) index++;
                            else if (t[i].Kind == TokenKind.Param && index < cols.Count) byToken[i] = cols[index];
                        }
                    }
                }
            }
            else if (r.Verb == "UPDATE")
            {
                r.Table = Name(t[Next(t, first)]);
            }
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != TokenKind.Param) continue;
                string col;
                if (!byToken.TryGetValue(i, out col))
                {
                    int op = Prev(t, i);
                    if (op >= 0 && (t[op].Kind == TokenKind.Op && "= < > <= >= <> !=".Contains(t[op].Text) || t[op].Is("like")))
                    {
                        int id = Prev(t, op);
                        if (id >= 0) col = Name(t[id]);
                    }
                }
                r.ParamColumns.Add(col);
            }
        }
    }
}
