/*
 * Article center skin page made of header, category list, article list and footer controls. On the
 * first load it reads acid and, when it is nonzero, loads that news category and binds its name
 * into HeaderTitle. Postbacks leave the title as rendered state.
 */
using System;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	public class ArticleCenter : CalveLiaControlFullPage
	{

		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected MainHeader MainHeader;
		protected ArticleClassList ArticleClassList;
		protected ArticleCenterList ArticleCenterList;
		
		protected MainFooter MainFooter;

		protected void Page_Load(object sender, EventArgs e)
		{
			if(!IsPostBack)
			{
				InitData();
			}
		}

		void InitData()
		{
			// An acid of 0 skips the category lookup and leaves HeaderTitle as declared.
			int nid = Utils.GetID(Request.QueryString["acid"]);

			if(nid != 0)
			{
				NewsCategory category = new NewsCategory(nid);
				BinderLiteral(HeaderTitle,category.Name);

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
	}
}
