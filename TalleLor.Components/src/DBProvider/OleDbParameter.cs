using System;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// AccessDAL 的 SQL 参数：名称和值。Mono 的 System.Data.OleDb.OleDbParameter 没有实现（构造即抛出
	/// NotImplementedException），本类在 DBProvider 命名空间中代替它，AccessDAL 的 "new OleDbParameter(名称, 值)"
	/// 不用改动；AccHelper 把它们按位置复制为所配置提供程序的参数。
	/// </summary>
	public sealed class OleDbParameter
	{
		private string parameterName;
		private object value;

		public OleDbParameter(string parameterName, object value)
		{
			this.parameterName = parameterName;
			this.value = value;
		}

		public string ParameterName
		{
			get { return parameterName; }
		}

		public object Value
		{
			get { return value; }
		}
	}
}
