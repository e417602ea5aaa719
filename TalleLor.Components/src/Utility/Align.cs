namespace TalleLor.Components.Utility
{
	/// <summary>
	/// VAlign的摘要说明
	/// </summary>
	public enum VAlign
	{
		/// <summary>
		/// 上
		/// </summary>
		Top,
		/// <summary>
		/// 中
		/// </summary>
		Center,
		/// <summary>
		/// 下
		/// </summary>
		Bottom
	}

	/// <summary>
	/// 水平方向排列类型
	/// </summary>
	public enum Align
	{
		/// <summary>
		/// 左
		/// </summary>
		Left,
		/// <summary>
		/// 中
		/// </summary>
		Center,
		/// <summary>
		/// 右
		/// </summary>
		Right
	}
}
