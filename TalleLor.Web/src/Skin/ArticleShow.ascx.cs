/*
 * Skin page that shows one news article. On every request it reads aid from the query string. On
 * the first load only, it loads that News item, calls SetBrowseTime, and binds the title, keywords
 * and description into the page head. It also binds the title, content, join date and browse count
 * into the body, and points the list link at the article center.
 */
using System;
using System.Runtime;
using System.ComponentModel;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;


namespace TalleLor.Web.Skin
{
	public class ArticleShow : CalveLiaControlFullPage
	{

	  protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected MainHeader MainHeader1;
		protected ArticleClassList ArticleClassList1;
		protected ArticleNavigation ArticleNavigation1;
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.WebControls.Literal ArticleTitle;
		protected System.Web.UI.WebControls.Literal BrowseTime;
		protected System.Web.UI.WebControls.Literal ArticleContent;
		protected System.Web.UI.WebControls.Literal ArticleJoinDate;
		protected System.Web.UI.WebControls.HyperLink ArticleList;
		protected MainFooter MainFooter1;
		int aid = 0;

		protected void Page_Load(object sender, EventArgs e)
		{
			// A missing aid gives 0, and non-numeric text makes Convert.ToInt32 throw. aid is read
			// before the IsPostBack check but used only by LoadData.
			aid = Request.QueryString["aid"] != null ? Convert.ToInt32(Request.QueryString["aid"]) : 0;
 
			if(!IsPostBack)
			{
				LoadData();
			}
		}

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

		void LoadData()
		{
			News news = new News(aid);
			// SetBrowseTime runs only on the first load, so postbacks do not call it again.
			news.SetBrowseTime();
			BinderLiteral(HeaderTitle,news.Title);
			BinderLiteral(HeaderKeyWords,news.Keyword);
			BinderLiteral(HeaderDescription,news.Description);
			BinderLiteral(ArticleTitle,news.Title);
			BinderLiteral(ArticleContent,news.Content);
			// ToShortDateString formats the join date with the current culture's short date
			// pattern.
			BinderLiteral(ArticleJoinDate,news.JoinDate.ToShortDateString());
			BinderLiteral(BrowseTime,news.BrowseTime.ToString());
			// The relative path climbs two folders from the page's URL to ArticleCenter.aspx.
			BinderHyperLink(ArticleList,null,"../../ArticleCenter.aspx",false);
		}
	}
}
