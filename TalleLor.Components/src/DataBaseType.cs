namespace TalleLor.Components
{
	/// <summary>
	/// 网店数据库类型（TalleLor.Config 的 DataBaseType）
	/// </summary>
	public enum DataBaseType
	{
		/// <summary>
		/// Access 数据库
		/// </summary>
		Access,
		/// <summary>
		/// SQL Server 数据库
		/// </summary>
		MSSqlServer
	}
}
