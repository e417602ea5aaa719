using System;
using System.Text;
using System.Web;

using TalleLor.Components.Utility;

namespace TalleLor.Components
{
	/// <summary>
	/// 前台链接。每种链接取 Rewrite.config 中同名的项（方法名去掉 Get 和 Link，如 GetProductLink 取
	/// name="Product"），按项的 key0..keyN 拼出地址：写成分组 "(...)" 的 key 依次填入参数（缺少的参数
	/// 为空），其它 key 去掉开头的 "^"、结尾的 "$" 和正则转义（"\."、"\?"）后原样使用，地址开头的 "~/"
	/// 也去掉；填入的参数原样保留（如分页的 "$Page$"）。开启静态地址时用
	/// staticUrl 节，否则用 realUrl 节（见 RewriteConfig）。
	/// </summary>
	public class UrlLink
	{
		private static string GetLink(string name, params string[] values)
		{
			RewriteItem ri = RewriteConfig.GetCurrentConfig().GetRewriteItem(name);
			StringBuilder sb = new StringBuilder();
			int n = 0;
			foreach (string key in ri.Keys)
			{
				if (key.StartsWith("(") && key.EndsWith(")"))
				{
					if (n < values.Length && values[n] != null)
						sb.Append(HttpUtility.UrlEncode(values[n]).Replace("%24", "$"));
					n++;
				}
				else
				{
					sb.Append(Unescape(key.TrimStart('^').TrimEnd('$')));
				}
			}
			string link = sb.ToString();
			if (link.StartsWith("~/"))
				link = link.Substring(2);
			return link;
		}

		private static string Unescape(string key)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < key.Length; i++)
			{
				if (key[i] == '\\' && i + 1 < key.Length)
					i++;
				sb.Append(key[i]);
			}
			return sb.ToString();
		}

		private static string Append(string link, bool append)
		{
			if (!append)
				return link;
			return link + (link.IndexOf('?') < 0 ? "?" : "&") + "url=";
		}

		public static string GetProductLink(string goodsID)
		{
			return GetLink("Product", goodsID);
		}

		public static string GetCategoryLink(string classID)
		{
			return GetLink("Category", classID);
		}

		public static string GetArticleLink(string articleID)
		{
			return GetLink("Article", articleID);
		}

		public static string GetArticleClassLink(string classID, string page)
		{
			return GetLink("ArticleClass", classID, page);
		}

		public static string GetArticleClassRssLink(string classID)
		{
			return GetLink("ArticleClassRss", classID);
		}

		/// <summary>
		/// 商品中心：type "1" 推荐，"0" 特价，null 最新
		/// </summary>
		public static string GetGoodsCenterLink(string type)
		{
			return GetLink("GoodsCenter", type);
		}

		public static string GetGoodsCenterLink(string type, string page)
		{
			return GetLink("GoodsCenter", type, page);
		}

		public static string GetGoodsCenterLink(string type, string page, string styleID, string pageSize)
		{
			return GetLink("GoodsCenter", type, page, styleID, pageSize);
		}

		public static string GetGoodsSortLink(string classID)
		{
			return GetLink("GoodsSort", classID);
		}

		public static string GetGoodsSortLink(string classID, string page)
		{
			return GetLink("GoodsSort", classID, page);
		}

		public static string GetGoodsSortLink(int classID, string page)
		{
			return GetGoodsSortLink(classID.ToString(), page);
		}

		public static string GetGoodsSortLink(string classID, string page, string styleID, string pageSize)
		{
			return GetLink("GoodsSort", classID, page, styleID, pageSize);
		}

		public static string GetGoodsClassRssLink(string classID)
		{
			return GetLink("GoodsClassRss", classID);
		}

		public static string GetRecommendGoodsRssLink(string classID)
		{
			return GetLink("RecommendGoodsRss", classID);
		}

		public static string GetSaleGoodsClassRssLink(string classID)
		{
			return GetLink("SaleGoodsClassRss", classID);
		}

		public static string GetSearchListLink(string page, string styleID, string pageSize, string keys, string extendKeys)
		{
			return GetLink("SearchList", page, styleID, pageSize, keys, extendKeys);
		}

		public static string GetGoodsFavoriteLink(int goodsID)
		{
			return GetLink("GoodsFavorite", goodsID.ToString());
		}

		public static string GetGoodsFavoriteLink(int goodsID, string url)
		{
			return GetLink("GoodsFavorite", goodsID.ToString(), url);
		}

		/// <summary>
		/// 购物车的某一步（ShopCarStep）
		/// </summary>
		public static string GetShopCartLink(Enum step)
		{
			return GetShopCartLink(step, false);
		}

		/// <summary>
		/// append 为真时地址以 "url=" 结尾，调用者接上返回地址
		/// </summary>
		public static string GetShopCartLink(Enum step, bool append)
		{
			return Append(GetLink("ShopCartStep", step.ToString()), append);
		}

		/// <summary>
		/// 把商品放入购物车
		/// </summary>
		public static string GetShopCartLink(string goodsID)
		{
			return GetShopCartLink(goodsID, false);
		}

		public static string GetShopCartLink(string goodsID, bool append)
		{
			return Append(GetLink("ShopCart", goodsID), append);
		}

		public static string GetBulletinLink(string bulletinID)
		{
			return GetLink("Bulletin", bulletinID);
		}

		public static string GetBulletinListLink(string page)
		{
			return GetLink("BulletinList", page);
		}

		public static string GetHelpLink(string helpID)
		{
			return GetLink("Help", helpID);
		}

		public static string GetHelpClassLink(string classID)
		{
			return GetLink("HelpClass", classID);
		}

		public static string GetHelpCenterPage(string page)
		{
			return GetLink("HelpCenterPage", page);
		}

		public static string GetOrderView(string orderFormID)
		{
			return GetLink("OrderView", orderFormID);
		}

		public static string GetLeaveWord(string page)
		{
			return GetLink("LeaveWord", page);
		}

		public static string GetSiteMap(string page)
		{
			return GetLink("SiteMap", page);
		}

		/// <summary>
		/// 换肤地址：换肤后回到 url
		/// </summary>
		public static string GetSwitchSkin(string skinName, string url)
		{
			return Const.SwitchSkinFileName + "?Skin=" + HttpUtility.UrlEncode(skinName) + "&URL=" + HttpUtility.UrlEncode(url);
		}
	}
}
