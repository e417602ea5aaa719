namespace TalleLor.Components.Business
{
	/// <summary>
	/// 商品扩展属性的数据类型，存为 CYVORIA_GoodsExtendExplan.ValueType 的整数，
	/// 与 ProductExtend.ValueTypeForStrings 的下标一致；名称即 Access 的列类型
	/// </summary>
	public enum ExtendValueType
	{
		/// <summary>
		/// 日期
		/// </summary>
		DateTime = 0,
		/// <summary>
		/// 文本
		/// </summary>
		Text = 1,
		/// <summary>
		/// 数字
		/// </summary>
		Float = 2
	}
}
