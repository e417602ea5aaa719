namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// 数据源：决定 DbObject 打开哪个连接字符串
	/// </summary>
	public enum DataSourcePath
	{
		/// <summary>
		/// 网店数据库
		/// </summary>
		ShopData,
		/// <summary>
		/// 论坛数据库
		/// </summary>
		BbsData,
		/// <summary>
		/// 统计数据库
		/// </summary>
		StatData
	}
}
