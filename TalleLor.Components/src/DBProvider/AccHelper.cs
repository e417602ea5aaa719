using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// Access 数据库的 SQL 执行帮助类。连接、命令、参数和适配器取自网店配置（TalleLor.Config 的
	/// DbProviderName）所指的 DbProviderFactory：先按固定名称在 DbProviderFactories 中查找，找不到时
	/// 按类型名加载并取其静态 Instance。AccessDAL 传入的 OleDbParameter 按位置复制为该提供程序的参数。
	/// 每次执行都打开并关闭连接；SQL 出错时抛出异常。
	/// </summary>
	public static class AccHelper
	{
		private static string factoryName;
		private static DbProviderFactory factory;

		/// <summary>
		/// 配置所指的提供程序工厂
		/// </summary>
		public static DbProviderFactory Factory
		{
			get
			{
				string name = Utils.ShopConfig.DbProviderName;
				if (factory == null || name != factoryName)
				{
					factory = GetFactory(name);
					factoryName = name;
				}
				return factory;
			}
		}

		private static DbProviderFactory GetFactory(string name)
		{
			try
			{
				return DbProviderFactories.GetFactory(name);
			}
			catch (ArgumentException)
			{
				Type type = Type.GetType(name, false);
				if (type == null)
					throw;
				return (DbProviderFactory)type.GetField("Instance", BindingFlags.Public | BindingFlags.Static).GetValue(null);
			}
		}

		private static DbConnection OpenConnection()
		{
			DbConnection conn = Factory.CreateConnection();
			conn.ConnectionString = Utils.MasterConnectionString;
			conn.Open();
			return conn;
		}

		private static DbCommand CreateCommand(DbConnection conn, string sql, OleDbParameter[] parameters)
		{
			DbCommand cmd = conn.CreateCommand();
			cmd.CommandText = sql;
			cmd.CommandType = CommandType.Text;
			if (parameters != null)
			{
				foreach (OleDbParameter p in parameters)
				{
					DbParameter dp = cmd.CreateParameter();
					dp.ParameterName = p.ParameterName;
					dp.Value = p.Value;
					cmd.Parameters.Add(dp);
				}
			}
			return cmd;
		}

		/// <summary>
		/// 执行 SQL，返回影响的行数
		/// </summary>
		public static int ExecuteNonQuery(string sql, params OleDbParameter[] parameters)
		{
			using (DbConnection conn = OpenConnection())
			using (DbCommand cmd = CreateCommand(conn, sql, parameters))
			{
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 执行查询，没有记录时返回 null
		/// </summary>
		public static DataTable ExecuteDataTable(string sql, params OleDbParameter[] parameters)
		{
			DataTable table = new DataTable();
			using (DbConnection conn = OpenConnection())
			using (DbCommand cmd = CreateCommand(conn, sql, parameters))
			{
				DbDataAdapter adapter = Factory.CreateDataAdapter();
				adapter.SelectCommand = cmd;
				adapter.Fill(table);
			}
			return table.Rows.Count == 0 ? null : table;
		}

		/// <summary>
		/// 执行查询，返回第一行，没有记录时返回 null
		/// </summary>
		public static DataRow ExecuteDataRow(string sql, params OleDbParameter[] parameters)
		{
			DataTable table = ExecuteDataTable(sql, parameters);
			return table == null ? null : table.Rows[0];
		}

		/// <summary>
		/// 执行查询，返回第一行第一列
		/// </summary>
		public static object ExecuteScalar(string sql)
		{
			using (DbConnection conn = OpenConnection())
			using (DbCommand cmd = CreateCommand(conn, sql, null))
			{
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// 释放提供程序连接池中的连接，使数据库文件不再被占用
		/// </summary>
		public static void ClearPools()
		{
			DbConnection conn = Factory.CreateConnection();
			MethodInfo clear = conn.GetType().GetMethod("ReleaseObjectPool", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
			if (clear != null)
				clear.Invoke(null, null);
			conn.Dispose();
		}
	}
}
