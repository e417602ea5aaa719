namespace TalleLor.Components.Configs
{
	/// <summary>
	/// 可开关的缓存名称，ToString() 交给 CacheConfig.CheckCache
	/// </summary>
	public enum CacheConfigNames
	{
		/// <summary>
		/// 留言
		/// </summary>
		LeaveWord,
		/// <summary>
		/// 友情链接
		/// </summary>
		Link,
		/// <summary>
		/// 配送方式
		/// </summary>
		SendMethod
	}
}
