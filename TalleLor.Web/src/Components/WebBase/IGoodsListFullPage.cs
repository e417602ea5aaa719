namespace TalleLor.Components.WebBase
{
	/// <summary>
	/// 皮肤控件：整页商品列表（商品显示方式、分页、列表样式切换）
	/// </summary>
	public interface IGoodsListFullPage : IGoodsList
	{
	}
}
