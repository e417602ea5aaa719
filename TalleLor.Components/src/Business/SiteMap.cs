using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;

using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 网站地图：商品分类、文章分类和帮助分类的链接
	/// </summary>
	public class SiteMap : DbBaseClass
	{
		/// <summary>
		/// 全部链接，列 Text、NavigateUrl、ToolTip
		/// </summary>
		public static DataTable GetAllLink()
		{
			SiteMap map = new SiteMap();
			DataTable links = new DataTable();
			links.Columns.Add("Text");
			links.Columns.Add("NavigateUrl");
			links.Columns.Add("ToolTip");
			links.Rows.Add(new object[] { "商品中心", UrlLink.GetGoodsCenterLink(null), "商品中心" });
			DataTable dt = map.Provider.GetGoodsClass();
			if (dt != null)
				foreach (DataRow dr in dt.Rows)
					links.Rows.Add(new object[] { dr["ClassName"], UrlLink.GetCategoryLink(dr["ClassID"].ToString()), dr["ClassName"] });
			dt = map.Provider.GetArticleClass();
			if (dt != null)
				foreach (DataRow dr in dt.Rows)
					links.Rows.Add(new object[] { dr["ClassName"], UrlLink.GetArticleClassLink(dr["ClassID"].ToString(), "1"), dr["ClassName"] });
			dt = map.Provider.GetHelpClass();
			if (dt != null)
				foreach (DataRow dr in dt.Rows)
					links.Rows.Add(new object[] { dr["ClassName"], UrlLink.GetHelpClassLink(dr["ClassID"].ToString()), dr["ClassName"] });
			return links;
		}

		/// <summary>
		/// 到了生成周期时在站点根目录写 sitemap.xml
		/// </summary>
		public static void CreateSiteMaps()
		{
			BuildMapConfig bmc = new BuildMapConfig();
			if (bmc.CheckBuild() != 0)
				return;
			string root = new TalleLor.Components.Configs.BasicConfig().ShopUrl;
			if (root == null)
				root = "";
			if (!root.StartsWith("http://") && !root.StartsWith("https://"))
				root = "http://" + root;
			if (!root.EndsWith("/"))
				root += "/";
			StringBuilder sb = new StringBuilder();
			sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<urlset xmlns=\"http://www.sitemaps.org/schemas/sitemap/0.9\">\r\n");
			foreach (DataRow dr in GetAllLink().Rows)
				sb.Append("<url><loc>" + HttpUtility.HtmlEncode(root + dr["NavigateUrl"]) + "</loc></url>\r\n");
			sb.Append("</urlset>\r\n");
			File.WriteAllText(Utils.SiteRootAndPath + "sitemap.xml", sb.ToString(), Encoding.UTF8);
			bmc.LastBuildMapTime = DateTime.Now;
			bmc.Update();
		}
	}
}
