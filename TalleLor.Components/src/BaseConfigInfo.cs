using System;

namespace TalleLor.Components
{
	/// <summary>
	/// 网店基本配置，存于站点根目录下的 TalleLor.Config（XmlSerializer 格式，见 SerializableHelper）
	/// </summary>
	public class BaseConfigInfo
	{
		/// <summary>
		/// 数据库类型：Access 或 MSSqlServer
		/// </summary>
		public DataBaseType DataBaseType = DataBaseType.Access;

		/// <summary>
		/// SQL Server 连接字符串（安装向导写入）
		/// </summary>
		public string MainConnectstring = "";

		/// <summary>
		/// SQL Server 数据库已初始化时为 1
		/// </summary>
		public int Initialize = 0;

		/// <summary>
		/// Access 数据库文件，相对站点根目录
		/// </summary>
		public string DataBasePath = "data/TalleLor.mdb";

		/// <summary>
		/// Access 数据访问所用 ADO.NET 提供程序的固定名称（DbProviderFactories）或类型名
		/// </summary>
		public string DbProviderName = "System.Data.OleDb";

		/// <summary>
		/// 论坛类型：0 无，1 动网，2 Discuz
		/// </summary>
		public int BbsType = 0;

		/// <summary>
		/// 论坛数据库文件，相对站点根目录；空为不整合论坛
		/// </summary>
		public string BbsDataBasePath = "";

		public bool IsDebug = false;
		public bool TraceEnabled = false;
		public bool IsDemo = false;

		/// <summary>
		/// 授权服务器地址
		/// </summary>
		public string CheckUpdateServer = "http://127.0.0.1:8081/";

		/// <summary>
		/// 在线支付网关地址（快钱、支付宝、网银的支付请求发往此处）
		/// </summary>
		public string PayGatewayServer = "http://127.0.0.1:8082/";
	}
}
