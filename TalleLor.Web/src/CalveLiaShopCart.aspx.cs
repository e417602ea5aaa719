using System;
using System.Web.UI;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	/// <summary>
	/// 购物车（UrlLink.GetShopCartLink）：?step 为 ShopCarStep，依次载入购物车、收货人与支付方式、确认订单、订单完成
	/// </summary>
	public class CalveLiaShopCart : CalveLiaWebPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string conPath;
			switch (Request.QueryString["step"])
			{
				case "ViewShopCar":
				case "Consignee":
					conPath = "Payment.ascx";
					break;
				case "ShoppingConsignee":
				case "SetDetails":
				case "OrderInfo":
					conPath = "OrderInfo.ascx";
					break;
				case "Complete":
					conPath = "OrderFormSuccess.ascx";
					break;
				default:
					conPath = "ShopCart.ascx";
					break;
			}
			this.Controls.Clear();
			Control control = Utils.GetSkinControl(this, conPath);
			this.Controls.Add(control);
		}
	}
}
