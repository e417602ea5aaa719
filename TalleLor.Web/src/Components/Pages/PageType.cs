namespace TalleLor.Components.Pages
{
	/// <summary>
	/// 整页皮肤控件的页面类型（CalveLiaControlFullPage.PageType；首页 1，商品中心 4，登录 6）
	/// </summary>
	public enum PageType
	{
		/// <summary>
		/// 帮助（客服）中心
		/// </summary>
		Customer = 7
	}
}
