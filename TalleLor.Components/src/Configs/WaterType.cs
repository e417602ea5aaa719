namespace TalleLor.Components.Configs
{
	/// <summary>
	/// 水印类型，存为 BasicConfigNames.WaterType 的 "0"/"1"
	/// </summary>
	public enum WaterType
	{
		/// <summary>
		/// 文字水印
		/// </summary>
		Text = 0,
		/// <summary>
		/// 图片水印
		/// </summary>
		Image = 1,
		/// <summary>
		/// 文字水印（同 Text）
		/// </summary>
		文字水印 = Text,
		/// <summary>
		/// 图片水印（同 Image）
		/// </summary>
		图片水印 = Image
	}
}
