using System;
using System.Collections;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// 商品页（ShowGoods.ascx）和商品图片页（GoodsImage.ascx，?index）：商品资料、价格、图片、购买和收藏链接。
	/// 商品页还增加浏览次数，并把商品放到最近浏览的最前（User.GetRecentViewGoodsCookie 读的 Cookie）
	/// </summary>
	public class ShowGoods : CalveLiaControlFullPage
	{
		protected Literal GoodsName;
		protected Literal GoodsNumber;
		protected Literal GoodsUnit;
		protected Literal MarketPrice;
		protected Literal MemberPrice;
		protected Literal Description;
		protected Literal ClassInfo;
		protected HtmlAnchor Buy;
		protected HtmlAnchor Favorite;
		protected ShowGoodsImage ShowGoodsImage;

		protected void Page_Load(object sender, EventArgs e)
		{
			Product goods = TalleLor.Components.Utility.Cache.GetCurrent("ShowGoods") as Product;
			if (goods == null)
				goods = new Product(Utils.GetID(Request.QueryString["gid"]));
			BinderTitle(goods.Name);
			BinderLiteral(GoodsName, goods.Name);
			BinderLiteral(GoodsNumber, goods.GoodsNumber);
			BinderLiteral(GoodsUnit, goods.GoodsUnit);
			BinderLiteral(MarketPrice, Utils.GetMoneyString(goods.MarketPrice));
			BinderLiteral(MemberPrice, Utils.GetMoneyString(goods.MemberPrice));
			BinderLiteral(Description, goods.Description);
			BinderLiteral(ClassInfo, Category.GetClassPath(goods.ClassID1, false));
			BinderHtmlAnchor(Buy, "../../" + UrlLink.GetShopCartLink(goods.ID.ToString()));
			BinderHtmlAnchorFavorite(Favorite, UrlLink.GetGoodsFavoriteLink(goods.ID), goods.Name);
			if (ShowGoodsImage != null)
			{
				ShowGoodsImage.Images = goods.BigImages;
				ShowGoodsImage.BinderData();
			}
			if (Request.QueryString["index"] == null && !IsPostBack)
			{
				goods.Update(goods.ID);
				ArrayList ids = new ArrayList();
				ids.Add(goods.ID.ToString());
				string viewed = Cookie.GetCookie("RecentViewGoods");
				if (viewed != null)
					foreach (string id in viewed.Split(','))
						if (id != "" && !ids.Contains(id) && ids.Count < 10)
							ids.Add(id);
				Cookie.SetCookie("RecentViewGoods", string.Join(",", (string[])ids.ToArray(typeof(string))));
			}
		}
	}
}
