/*
 * Implements the DbObject data access calls over OleDb, with one connection, one adapter and one
 * current command per instance. Callers first build the command with an InitCommand overload,
 * which opens the connection. They then run one of the Execute methods, which reopens the
 * connection if needed, runs that command and closes the connection again. The connection string
 * comes from the DataSourcePath given to the constructor or to Open.
 */
using System;
using System.Data;
using TalleLor.Components;
namespace TalleLor.Components.DBProvider
{
	public class DbAccess: DbObject
	{
		#region 定义变量
		private System.Data.OleDb.OleDbCommand Command;
		private System.Data.OleDb.OleDbDataAdapter Adapter;
		private System.Data.OleDb.OleDbConnection Connection;
		/// <summary>
		/// Defaults to the shop database when the parameterless constructor is used.
		/// </summary>
		private DataSourcePath dataSourcePath=DataSourcePath.ShopData;
		#endregion

		#region 构造函数
		public DbAccess()
		{
			Adapter=new System.Data.OleDb.OleDbDataAdapter();
			dataSet=new System.Data.DataSet();
			dataTable=new DataTable();
		}
		public DbAccess(DataSourcePath datasourcepath)
		{

			Adapter=new System.Data.OleDb.OleDbDataAdapter();
			dataSet=new System.Data.DataSet();
			dataTable=new DataTable();
			dataSourcePath=datasourcepath;
		}

		#endregion

		#region 打开数据库
		/// <summary>
		/// 打开数据库
		/// </summary>
		/// <returns></returns>
		public override bool Open()
		{
			return this.Open(dataSourcePath);
		}
		/// <summary>
		/// 根据数据库文件位置不同打开不同的数据库
		/// </summary>
		/// <param name="_dataSourcePath">数据源路径</param>
		/// <returns></returns>
		public override bool Open(DataSourcePath _dataSourcePath)
		{
			string conString;
			switch(_dataSourcePath)
			{
				case DataSourcePath.ShopData:
					conString =Utils.MasterConnectionString;
					break;
				case DataSourcePath.BbsData:
					conString =Utils.BbsConnectionString;
					break;
				case DataSourcePath.StatData:
					conString =Utils.StatConnectionString;
					break;
				default:
					// Unlisted paths use the master connection string, the same as ShopData.
					conString = Utils.MasterConnectionString;
					break;
			}
			bool result=true;
			if (Connection == null)
				Connection = new System.Data.OleDb.OleDbConnection();
			if (Connection.State !=ConnectionState.Open )
			{
				// The string is set only while it is empty, so the first path used sticks. A later
				// Open(BbsData) on the same instance still connects with the earlier string.
				if (Connection.ConnectionString == "")
					Connection.ConnectionString = conString;
				try
				{
					Connection.Open();
				}
				catch
				{
					// Open failures are swallowed and show up only as the false return value.
					result=false;
				}
			}
			
			return result;
		}
		#endregion

		#region 关闭
		/// <summary>
		/// 关闭数据库连接
		/// </summary>
		/// <returns></returns>
		public override bool Close()
		{
			if( Connection != null )
			{
				if( Connection.State != ConnectionState.Closed )
				{
					Connection.Close();
				}
			}
			// Always reports true, whether or not a connection existed.
			return true;
		}
		#endregion

		#region 带参数执行 INSERT ，UPDATE，Delete命令

		public override int ExecuteNonQuery()
		{
			int affectedRows=0;
			try
			{
				Open();
				Command.Connection = Connection;
				if(Connection.State==ConnectionState.Closed )
					Connection.Open();
				// Exceptions are caught and logged with the command text through Utils.Write, and
				// the method returns 0. The connection is closed in either case.
				affectedRows = Command.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				//Return the message of the error 
				Utils.Write(Command.CommandText +"<BR>系统错误信息："+ex.GetBaseException().ToString());
			}
			Close();
			return affectedRows;
			
		}
		#endregion

		#region  执行单条sql语句 返回第一行第一列
		public override object ExecuteScalar()
		{
			Open();
			Command.Connection = Connection;
			if(Connection.State==ConnectionState.Closed )
				Connection.Open();
			object obj=Command.ExecuteScalar();
			Close();
			return obj;
		}
		#endregion
		#region 执行SELECT语句,返回数据表DataTable

		public override DataTable ExecuteDataTable()
		{
			Open();
			Adapter.SelectCommand =Command ;
			Command.Connection = Connection;
			DataTable table=new DataTable();
			Adapter.Fill(table);
			// Zero rows yields null rather than an empty table, which is why callers test for null
			// before reading Rows.
			if(table.Rows.Count ==0)
			{
				table = null;
			}
			Close();
			return table;
		}
		#endregion

		#region 执行SELECT语句,返回数据集DataSet

		public override DataSet ExecuteDataSet()
		{
			Open();
			DataSet dataSet= new DataSet();
			Adapter.SelectCommand =Command ;
			Command.Connection = Connection;
			// Unlike ExecuteDataTable, an empty result here is not turned into null.
			Adapter.Fill(dataSet);
			Close();
			return dataSet;
		}
		#endregion

		#region 执行SELECT语句,返回数据行DataRow

		public override DataRow ExecuteDataRow()
		{
			DataTable table=ExecuteDataTable();
			if(table==null)
			{
				dataRow=null;
			}
			else
			{
				// Takes only the first row and also stores it in the dataRow field. Any further
				// rows are ignored.
				dataRow=table.Rows[0];
			}
			return dataRow;

		}
		#endregion

		#region 返回IDbCommand 以便可以继续添加参数
		public override System.Data.IDbCommand InitCommand(string sql)
		{
			Open();
			// Replaces any earlier command, so the Execute methods always run the most recently
			// built one.
			Command  = new System.Data.OleDb.OleDbCommand(sql,Connection);
			Command.CommandType=CommandType.Text ;
			return Command;
		}
		#endregion

		#region 返回IDbCommand 以便可以继续添加参数,commandtype指定SQL语句类型
		public override System.Data.IDbCommand InitCommand(string sql,CommandType commandType,IDataParameter[]  parameters)
		{
			Open();
			Command  = new System.Data.OleDb.OleDbCommand(sql,Connection);
			Command.CommandType=commandType;
			// A null parameter array leaves the command without parameters.
			if(parameters!=null)
			{ 
				for(int i=0;i<parameters.Length;i++)
				{				
					Command.Parameters.Add(parameters[i]);
				}	
			}
			return Command;
		}
		#endregion

		#region 返回IDbCommand 以便可以继续添加参数,commandtype指定SQL语句类型
		public override System.Data.IDbCommand InitCommand(string sql,CommandType commandType,IDataParameterCollection parameters)
		{
			Open();
			Command  = new System.Data.OleDb.OleDbCommand(sql,Connection);
			Command.CommandType= commandType;
			
			if(parameters!=null)
			{ 
				foreach(System.Data.IDbDataParameter parameter in parameters)
				{				
					Command.Parameters.Add 	(parameter);		
				}	
			}
			return Command ;
		}
		#endregion

		#region 对象销毁
		~DbAccess()
		{
			Command = null;
			Adapter =null;
			this.Close();
		}
		#endregion

		#region 释放占用的资源
		public override void Dispose()
		{
			// Closes the connection first, then drops the command and adapter and calls the base
			// Dispose.
			this.Close();
			Command = null;
			Adapter =null;
			base.Dispose ();
		}
		#endregion
	}
}
