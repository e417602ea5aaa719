namespace TalleLor.Components
{
	/// <summary>
	/// 网店所在的位置
	/// </summary>
	public enum RunFolder
	{
		/// <summary>
		/// 站点根目录
		/// </summary>
		Root,
		/// <summary>
		/// 虚拟子目录
		/// </summary>
		Child
	}
}
