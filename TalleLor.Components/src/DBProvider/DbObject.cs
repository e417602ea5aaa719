using System;
using System.Data;
using System.Data.OleDb;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// 数据库操作基类
	/// </summary>
	public class DbObject:IDisposable
	{
		/// <summary>
		/// 读取数据库结果集对象
		/// </summary>
		private IDataReader Reader;

		/// <summary>
		/// 数据库操作命令对象
		/// </summary>
		private IDbCommand  Command;

		/// <summary>
		/// 数据库操作返回结果集对象
		/// </summary>
		protected DataTable   dataTable;

		/// <summary>
		/// 数据库操作返回结果集对象
		/// </summary>
		protected DataSet     dataSet;

		/// <summary>
		/// 数据库操作返回结果集对象
		/// </summary>
		protected DataRow     dataRow;

		/// <summary>
		/// 打开数据库操作对象
		/// </summary>
		/// <returns></returns>
		public virtual bool Open()
		{
			return true;
		}
		public virtual bool Open(DataSourcePath _dataSourcePath)
		{
			return true;
		}
		/// <summary>
		/// 关闭数据库操作对象
		/// </summary>
		/// <returns></returns>
		public virtual bool Close()
		{
			return true;
		}

		/// <summary>
		/// 执行Sql,返回DataSet对象
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataSet ExecuteDataSet(string _sql)
		{
			// Every overload follows the same order: InitCommand prepares Command, then the
			// parameterless variant runs it. An override must keep that order, or the stale
			// Command or results are used.
			InitCommand(_sql);
			return ExecuteDataSet();
		}

		/// <summary>
		/// 执行Sql,返回DataSet对象
		/// </summary>
		/// <param name="_storedProcName"> 存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataSet ExecuteDataSet(string commandText,
			params IDataParameter[] commandParameters)
		{
			InitCommand(commandText, CommandType.StoredProcedure,commandParameters);
			return ExecuteDataSet();
		}

		/// <summary>
		/// 执行Sql,返回DataSet对象
		/// </summary>
		/// <param name="_storedProcName"> 存储过程名称</param>
		/// <param name="commandType"> 命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataSet ExecuteDataSet(string _storedProcName,CommandType commandType,
			params IDataParameter[] parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteDataSet();
		}

		/// <summary>
		/// 执行Sql,返回DataSet对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataSet ExecuteDataSet(string _storedProcName,CommandType commandType,
			IDataParameterCollection parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteDataSet();
		}

		/// <summary>
		/// 执行Sql,返回DataTable对象
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataTable ExecuteDataTable(string commandText)
		{
			InitCommand(commandText);
			return ExecuteDataTable();
		}

		/// <summary>
		/// 执行Sql,返回DataTable对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataTable ExecuteDataTable(string commandText,
			params IDataParameter[] commandParameters)
		{
			InitCommand(commandText, CommandType.StoredProcedure,commandParameters);
			return ExecuteDataTable();
		}
		
		/// <summary>
		/// 执行Sql,返回DataTable对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataTable ExecuteDataTable(string _storedProcName,CommandType commandType,
			params IDataParameter[] parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteDataTable();
		}

		/// <summary>
		/// 执行Sql,返回DataTable对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataTable ExecuteDataTable(string _storedProcName,CommandType commandType,
			IDataParameterCollection parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteDataTable();
		}
		
		/// <summary>
		/// 执行Sql,返回IDataReader对象
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <returns>返回指定结果集</returns>
		public virtual IDataReader ExecuteDataReader(string _sql)
		{
			if (Utils.TraceEnabled)
				Utils.Current.Response.Write("Sql语句："+_sql+"<BR>");
			InitCommand(_sql);
			return ExecuteDataReader();
		}

		/// <summary>
		/// 执行Sql,返回IDataReader对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual IDataReader ExecuteDataReader(string _storedProcName,
			params IDataParameter[] parameters)
		{
			InitCommand(_storedProcName, CommandType.StoredProcedure,parameters);
			return ExecuteDataReader();
		}

		/// <summary>
		/// 执行Sql,返回IDataReader对象
		/// </summary>
		/// <param name="_storedProcName"> 存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual IDataReader ExecuteDataReader(string _storedProcName,
			IDataParameterCollection parameters)
		{
			InitCommand(_storedProcName, CommandType.StoredProcedure,parameters);
			return ExecuteDataReader();
		}

		/// <summary>
		/// 执行Sql,返回IDataReader对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual IDataReader ExecuteDataReader(string _storedProcName,CommandType commandType,
			params IDataParameter[] parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteDataReader();
		}

		/// <summary>
		/// 执行Sql,返回DataRow对象
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataRow ExecuteDataRow(string commandText)
		{
			InitCommand(commandText);
			return ExecuteDataRow();
		}

		/// <summary>
		/// 执行Sql,返回DataRow对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataRow ExecuteDataRow(string commandText,
			params IDataParameter[] commandParameters)
		{
			InitCommand(commandText, CommandType.StoredProcedure,commandParameters);
			return ExecuteDataRow();
		}

		/// <summary>
		/// 执行Sql,返回DataRow对象
		/// </summary>
		/// <param name="_storedProcName"> 存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataRow ExecuteDataRow(string _storedProcName,
			IDataParameterCollection parameters)
		{
			InitCommand(_storedProcName, CommandType.StoredProcedure,parameters);
			return ExecuteDataRow();
		}

		/// <summary>
		/// 执行Sql,返回DataRow对象
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回指定结果集</returns>
		public virtual DataRow ExecuteDataRow(string _storedProcName,CommandType commandType,
			params IDataParameter[] parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteDataRow();
		}

		/// <summary>
		/// 执行sql,返回影响行数
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <returns>返回影响行数</returns>
		public virtual int ExecuteNonQuery(string commandText)
		{
			Command = InitCommand(commandText);
			return ExecuteNonQuery();
		}

		/// <summary>
		/// 执行sql,返回影响行数
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回影响行数</returns>
		public virtual int ExecuteNonQuery(string commandText,
			params IDataParameter[] commandParameters)
		{
			Command = InitCommand(commandText, CommandType.StoredProcedure,commandParameters);
			return ExecuteNonQuery();
		}

		/// <summary>
		/// 执行sql,返回影响行数
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回影响行数</returns>
		public virtual int ExecuteNonQuery(string _storedProcName,CommandType commandType,
			IDataParameterCollection parameters)
		{
			Command = InitCommand(_storedProcName, commandType,parameters);
			return ExecuteNonQuery();
		}

		/// <summary>
		/// 执行sql,返回影响行数
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回影响行数</returns>
		public virtual int ExecuteNonQuery(string commandText,CommandType commandType,
			params IDataParameter[] commandParameters)
		{
			Command = InitCommand(commandText, commandType,commandParameters);
			return ExecuteNonQuery();
		}


		/// <summary>
		/// 执行Sql语句,返回结果集第一行第一列
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <returns>返回查询结果集中的第一行第一列</returns>
		public virtual object ExecuteScalar(string _sql)
		{
			InitCommand(_sql);
			return ExecuteScalar();
		}

		/// <summary>
		/// 执行Sql语句,返回结果集第一行第一列
		/// </summary>
		/// <returns>返回查询结果集中的第一行第一列</returns>
		public virtual object ExecuteScalar()
		{
			return null;
		}

		/// <summary>
		/// 执行Sql语句,返回结果集第一行第一列
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回查询结果集中的第一行第一列</returns>
		public virtual object ExecuteScalar(string commandText,
			params IDataParameter[] commandParameters)
		{
			InitCommand(commandText, CommandType.StoredProcedure,commandParameters);
			return ExecuteScalar();
		}

		/// <summary>
		/// 执行Sql语句,返回结果集第一行第一列
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回查询结果集中的第一行第一列</returns>
		public virtual object ExecuteScalar(string _storedProcName,CommandType commandType,
			IDataParameterCollection parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteScalar();
		}
		
		/// <summary>
		/// 执行Sql语句,返回结果集第一行第一列
		/// </summary>
		/// <param name="_storedProcName">存储过程名称</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">存储过程SQL参数</param>
		/// <returns>返回查询结果集中的第一行第一列</returns>
		public virtual object ExecuteScalar(string _storedProcName,CommandType commandType,
			params IDataParameter[] parameters)
		{
			InitCommand(_storedProcName, commandType,parameters);
			return ExecuteScalar();
		}
		
		/// <summary>
		/// 执行查询语句 返回DataSet对象
		/// </summary>
		/// <returns></returns>
		public virtual DataSet ExecuteDataSet()
		{
			return dataSet;
		}

		/// <summary>
		/// 执行查询语句 返回DataTable对象
		/// </summary>
		/// <returns></returns>
		public virtual DataTable ExecuteDataTable()
		{
			return dataTable;
		}

		/// <summary>
		/// 执行查询语句 返回IDataReader对象
		/// </summary>
		/// <returns></returns>
		public virtual IDataReader ExecuteDataReader()
		{
			return Reader;
		}

		/// <summary>
		/// 执行非查询语句 返回影响行数
		/// </summary>
		/// <returns></returns>
		public virtual int ExecuteNonQuery()
		{
			// Command is the one that InitCommand returned to the overloads above. The base
			// InitCommand returns none, so this throws unless a subclass overrides it.
			return Command.ExecuteNonQuery();
		}

		/// <summary>
		/// 执行查询语句,返回DataRow对象
		/// </summary>
		/// <returns></returns>
		public virtual DataRow ExecuteDataRow()
		{
			return dataRow;
		}


		/// <summary>
		/// 初始化执行Sql环境
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">SQL参数</param>
		/// <returns>返回Command对象</returns>
		public virtual IDbCommand InitCommand(string _sql,
			CommandType commandType,
			IDataParameter[] parameters)
		{
			return Command;
		}

		/// <summary>
		/// 初始化执行Sql环境
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <param name="commandType">命令类型</param>
		/// <param name="parameters">SQL参数</param>
		/// <returns>返回Command对象</returns>
		public virtual IDbCommand InitCommand(string _sql,
			CommandType commandType,
			IDataParameterCollection parameters)
		{
			return Command;
		}

		/// <summary>
		/// 初始化执行Sql环境
		/// </summary>
		/// <param name="_sql">Sql语句</param>
		/// <returns>返回Command对象</returns>
		public virtual IDbCommand InitCommand(string _sql)
		{
			return Command;
		}

		/// <summary>
		/// This only clears references. The reader is closed only by Dispose.
		/// </summary>
		~DbObject()
		{
			Reader = null;
			Command = null;
			dataTable = null;
			dataSet = null;
		}

		/// <summary>
		/// 析构DbObject
		/// </summary>
		public virtual void Dispose()
		{
			Close();			
			if (Reader != null)
				Reader.Close();
            Reader = null;
			Command = null;
			dataTable = null;
			dataSet = null;
		    dataRow = null;
		}

	}
}
