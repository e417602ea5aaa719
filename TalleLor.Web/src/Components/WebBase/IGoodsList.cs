namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 皮肤控件：商品列表的显示方式
	/// </summary>
	public interface IGoodsList
	{
	}
}
