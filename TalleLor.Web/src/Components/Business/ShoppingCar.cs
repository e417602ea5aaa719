using System;
using System.Data;
using System.Web.UI.WebControls;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 购物车。商品存在 Cookie "ShopCart" 中（子项：商品编号 = 数量）；
	/// 带附加属性的商品另有以商品编号为名的 Cookie（子项：属性 = 数量）。
	/// </summary>
	public class ShoppingCar
	{
		private const string cookieName = "ShopCart";
		private const string cookiePromotion = "promotionGoods";
		private const string cookieDiscount = "goodsDiscount";

		/// <summary>
		/// 当前访客的购物车
		/// </summary>
		public static ShoppingCar Current
		{
			get { return new ShoppingCar(); }
		}

		/// <summary>
		/// 放入一件商品，已在车中则数量加一
		/// </summary>
		public void AddGoods(int goodsId)
		{
			string id = goodsId.ToString();
			Cookie.SetCookie(cookieName, id, (Count(Cookie.GetCookie(cookieName, id)) + 1).ToString());
		}

		/// <summary>
		/// 放入一件带附加属性的商品（extend：属性值，逗号分隔）
		/// </summary>
		public void AddGoods(int goodsId, string extend)
		{
			string id = goodsId.ToString();
			Cookie.SetCookie(id, extend, (Count(Cookie.GetCookie(id, extend)) + 1).ToString());
			Cookie.SetCookie(cookieName, id, (Count(Cookie.GetCookie(cookieName, id)) + 1).ToString());
		}

		/// <summary>
		/// 从购物车删除商品
		/// </summary>
		public void DeleteGoods(int goodsId)
		{
			string id = goodsId.ToString();
			Cookie.RemoveCookie(cookieName, id);
			if (Cookie.GetCookieKey(id) != null)
				Cookie.ClearCookie(id);
			if (Cookie.GetCookie(cookiePromotion, id) != null)
				Cookie.RemoveCookie(cookiePromotion, id);
		}

		/// <summary>
		/// 按购物车列表中填写的数量修改商品数量
		/// </summary>
		public void EditGoodsCount(Repeater shopList)
		{
			foreach (RepeaterItem item in shopList.Items)
			{
				TextBox goodsCount = (TextBox)item.FindControl("GoodsCount");
				ImageButton del = (ImageButton)item.FindControl("Del");
				if (!goodsCount.Enabled)
					continue;
				int count = Count(goodsCount.Text);
				if (count < 1)
					continue;
				// 删除按钮的参数：商品编号，或 "商品编号,属性"
				string arg = del.CommandArgument;
				int comma = arg.IndexOf(',');
				if (comma < 0)
				{
					Cookie.SetCookie(cookieName, arg, count.ToString());
				}
				else
				{
					string id = arg.Substring(0, comma);
					string extend = arg.Substring(comma + 1);
					int total = Count(Cookie.GetCookie(cookieName, id)) - Count(Cookie.GetCookie(id, extend)) + count;
					Cookie.SetCookie(id, extend, count.ToString());
					Cookie.SetCookie(cookieName, id, total.ToString());
				}
			}
		}

		/// <summary>
		/// 清空购物车
		/// </summary>
		public void ClearShoppingCar()
		{
			string[] ids = Cookie.GetCookieKey(cookieName);
			if (ids != null)
			{
				foreach (string id in ids)
				{
					if (Cookie.GetCookieKey(id) != null)
						Cookie.ClearCookie(id);
				}
			}
			Cookie.ClearCookie(cookieName);
			Cookie.ClearCookie(cookiePromotion);
			Cookie.ClearCookie(cookieDiscount);
		}

		/// <summary>
		/// 购物车中的商品（每种附加属性一行），车为空时为 null
		/// </summary>
		public DataTable GetGoods()
		{
			string[] ids = Cookie.GetCookieKey(cookieName);
			if (ids == null || ids.Length == 0)
				return null;
			return Product.GetShopCartGoods(ids);
		}

		private static int Count(string value)
		{
			int count;
			if (value != null && int.TryParse(value, out count))
				return count;
			return 0;
		}
	}
}
