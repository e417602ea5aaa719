using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

using TalleLor.Config;
using TalleLor.Utility;

namespace TalleLor.DBUtility
{
    /// <summary>
    /// SQLite 数据访问帮助类; 数据库文件由 config/TalleLor.Config 的 MainConnectstring 指定 (相对站点根目录)
    /// </summary>
    public static class SqliteHelper
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        private static string ConnectionString
        {
            get
            {
                string file = Path.Combine(SitePath.GetCurrentPath(), SiteConfig.GetDataPath);
                return "Data Source=" + file + ";Default Timeout=30";
            }
        }

        private static SQLiteCommand PrepareCommand(SQLiteConnection conn, string sql, SQLiteParameter[] parameters)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }

        /// <summary>
        /// 执行SQL语句, 返回影响的记录数
        /// </summary>
        public static int ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = PrepareCommand(conn, sql, parameters))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 执行查询, 返回打开的 SQLiteDataReader (关闭时一并关闭连接)
        /// </summary>
        public static SQLiteDataReader ExecuteReader(string sql, params SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = new SQLiteConnection(ConnectionString);
            try
            {
                conn.Open();
                SQLiteCommand cmd = PrepareCommand(conn, sql, parameters);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行查询, 返回第一行第一列 (无记录时为null)
        /// </summary>
        public static object ExecuteScalar(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = PrepareCommand(conn, sql, parameters))
                {
                    return cmd.ExecuteScalar();
                }
            }
        }
    }
}
