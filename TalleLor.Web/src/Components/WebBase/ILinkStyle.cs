namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 皮肤控件：链接文字样式（标题长度、截取字数）
	/// </summary>
	public interface ILinkStyle
	{
	}
}
