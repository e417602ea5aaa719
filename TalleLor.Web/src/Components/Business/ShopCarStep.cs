namespace TalleLor.Components.Business
{
	/// <summary>
	/// 购物车的步骤（ShopCart.aspx 显示哪一步，见 UrlLink.GetShopCartLink）
	/// </summary>
	public enum ShopCarStep
	{
		Goods,
		ViewShopCar,
		ShoppingConsignee,
		Consignee,
		SetDetails,
		OrderInfo,
		Complete
	}
}
