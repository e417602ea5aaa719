using System;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	using Config = TalleLor.Components.Business.Config;
	/// <summary>
	/// Rss description.
	/// </summary>
	public class Rss : CalveLiaWebPage
	{
		#region Attibutes

		private TalleLor.Components.Business.Rss rss=null;
		private Config c = null;
        private string id = string.Empty;
        private string type = string.Empty;
        private string XMLstring = string.Empty;
        
		#endregion
        
		#region Page Load

        private void Page_Load(object sender, System.EventArgs e)
        {
            id = Request.QueryString["ID"] != null ? Request.QueryString["ID"].ToString() : "0";
            type = Request.QueryString["Type"] != null ? Request.QueryString["Type"].ToString() : "10";
            c = Config.Current;
            rss = new TalleLor.Components.Business.Rss();
            switch (type)
            {
                case "0":
                    rss.Title = c.BasicInfo[Components.Business.Configs.BasicConfigNames.SiteName].ToString() + "→信息中心";
                    XMLstring = rss.GetArticleDataXML(Convert.ToInt32(id));
                    break;
                case "1":
                    rss.Title = c.BasicInfo[Components.Business.Configs.BasicConfigNames.SiteName].ToString() + "→商品中心";
                    XMLstring = rss.GetGoodsDataXML(Convert.ToInt32(id));
                    break;
                case "2":
                    rss.Title = c.BasicInfo[Components.Business.Configs.BasicConfigNames.SiteName].ToString() + "→推荐商品";
                    XMLstring = rss.GetRecommendGoods();
                    break;
                case "3":
                    rss.Title = c.BasicInfo[Components.Business.Configs.BasicConfigNames.SiteName].ToString() + "→特价商品";
                    XMLstring = rss.GetSaleGoods();
                    break;
                default:
                    XMLstring = string.Empty;
                    break;
            }

            Response.ContentType = "text/xml";
            Response.Write(XMLstring);
            Response.End();
        }

		#endregion
        
        #region InitData
		public void InitData()
		{
			c = Config.Current;
			rss = new TalleLor.Components.Business.Rss();
			rss.Title = c.BasicInfo[Components.Business.Configs.BasicConfigNames.SiteName].ToString();
			rss.Link = Request.Url.ToString().Replace("&", "&amp;");
			rss.Description = c.BasicInfo[Components.Business.Configs.BasicConfigNames.ProgramDesc].ToString();
			rss.Copyright = c.BasicInfo[Components.Business.Configs.BasicConfigNames.Copyright].ToString().Replace("&", " ").Replace("<br>", "\n");
			rss.LastBuildDate = System.DateTime.Now.ToString();
			rss.Generator = "CalveLiaShop RSSGen";
		}   
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
