using System;
using System.Data;
using System.Data.SqlClient;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// SQL Server 的数据库操作类，与 DbAccess 相同，用 SqlClient。连接字符串取自网店配置，
	/// 或由 Open(string) 指定（安装向导）。命令出错时抛出异常，连接照常关闭。
	/// </summary>
	public class MSSqlAccess : DbObject
	{
		#region 定义变量
		private SqlCommand Command;
		private SqlDataAdapter Adapter;
		private SqlConnection Connection;
		private DataSourcePath dataSourcePath = DataSourcePath.ShopData;
		private string errorString = string.Empty;
		#endregion

		#region 构造函数
		public MSSqlAccess()
		{
			Adapter = new SqlDataAdapter();
			dataSet = new DataSet();
			dataTable = new DataTable();
		}

		public MSSqlAccess(DataSourcePath datasourcepath)
			: this()
		{
			dataSourcePath = datasourcepath;
		}
		#endregion

		/// <summary>
		/// 最近一次打开连接失败的原因
		/// </summary>
		public string ErrorString
		{
			get { return errorString; }
		}

		#region 打开数据库
		public override bool Open()
		{
			return this.Open(dataSourcePath);
		}

		public override bool Open(DataSourcePath _dataSourcePath)
		{
			string conString;
			switch (_dataSourcePath)
			{
				case DataSourcePath.BbsData:
					conString = Utils.BbsConnectionString;
					break;
				case DataSourcePath.StatData:
					conString = Utils.StatConnectionString;
					break;
				default:
					conString = Utils.MasterConnectionString;
					break;
			}
			return Open(conString);
		}

		/// <summary>
		/// 用指定的连接字符串打开数据库
		/// </summary>
		public bool Open(string conString)
		{
			bool result = true;
			if (Connection == null)
				Connection = new SqlConnection();
			if (Connection.State != ConnectionState.Open)
			{
				if (Connection.ConnectionString == "")
					Connection.ConnectionString = conString;
				try
				{
					Connection.Open();
				}
				catch (Exception ex)
				{
					errorString = ex.Message;
					result = false;
				}
			}
			return result;
		}
		#endregion

		#region 关闭
		public override bool Close()
		{
			if (Connection != null && Connection.State != ConnectionState.Closed)
				Connection.Close();
			return true;
		}
		#endregion

		#region 执行
		public override int ExecuteNonQuery()
		{
			try
			{
				Open();
				Command.Connection = Connection;
				return Command.ExecuteNonQuery();
			}
			finally
			{
				Close();
			}
		}

		public override object ExecuteScalar()
		{
			try
			{
				Open();
				Command.Connection = Connection;
				return Command.ExecuteScalar();
			}
			finally
			{
				Close();
			}
		}

		public override DataTable ExecuteDataTable()
		{
			DataTable table = new DataTable();
			try
			{
				Open();
				Command.Connection = Connection;
				Adapter.SelectCommand = Command;
				Adapter.Fill(table);
			}
			finally
			{
				Close();
			}
			// 没有记录时返回 null，与 DbAccess 相同
			return table.Rows.Count == 0 ? null : table;
		}

		public override DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			try
			{
				Open();
				Command.Connection = Connection;
				Adapter.SelectCommand = Command;
				Adapter.Fill(ds);
			}
			finally
			{
				Close();
			}
			return ds;
		}

		public override DataRow ExecuteDataRow()
		{
			DataTable table = ExecuteDataTable();
			dataRow = table == null ? null : table.Rows[0];
			return dataRow;
		}
		#endregion

		#region 初始化命令
		public override IDbCommand InitCommand(string sql)
		{
			Command = new SqlCommand(sql, Connection);
			Command.CommandType = CommandType.Text;
			return Command;
		}

		public override IDbCommand InitCommand(string sql, CommandType commandType, IDataParameter[] parameters)
		{
			Command = new SqlCommand(sql, Connection);
			Command.CommandType = commandType;
			if (parameters != null)
			{
				foreach (IDataParameter parameter in parameters)
					Command.Parameters.Add(parameter);
			}
			return Command;
		}

		public override IDbCommand InitCommand(string sql, CommandType commandType, IDataParameterCollection parameters)
		{
			Command = new SqlCommand(sql, Connection);
			Command.CommandType = commandType;
			if (parameters != null)
			{
				foreach (IDataParameter parameter in parameters)
					Command.Parameters.Add(parameter);
			}
			return Command;
		}
		#endregion

		#region 释放占用的资源
		public override void Dispose()
		{
			this.Close();
			Command = null;
			Adapter = null;
			base.Dispose();
		}
		#endregion
	}
}
