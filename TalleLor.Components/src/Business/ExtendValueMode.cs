namespace TalleLor.Components.Business
{
	/// <summary>
	/// 商品扩展属性的取值方式，存为 CYVORIA_GoodsExtendExplan.ValueMode 的整数，
	/// 与 ProductExtend.ValueModeForStrings 的下标一致
	/// </summary>
	public enum ExtendValueMode
	{
		/// <summary>
		/// 文本输入
		/// </summary>
		Input = 0,
		/// <summary>
		/// 单选
		/// </summary>
		Single = 1,
		/// <summary>
		/// 多选
		/// </summary>
		MultiSelect = 2,
		/// <summary>
		/// 无可选值
		/// </summary>
		None = 3
	}
}
