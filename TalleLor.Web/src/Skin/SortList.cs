/*
 * Goods listing page built from header, side list, article list and footer controls. It sets the
 * page title to the name of the category given by "gcid", or to the language goods-center title
 * when none is given.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// SortList 的摘要说明。
	/// </summary>
	public class SortList : CalveLiaControlFullPage
	{
		protected System.Web.UI.WebControls.Repeater GoodsList;
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate ;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords ;
		protected System.Web.UI.WebControls.Literal HeaderDescription ;
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected MainHeader MainHeader;
		protected SortListLeft SortListLeft;
		protected ArticleList ArticleList1;
		protected SortListRight SortListRight;
		protected MainFooter MainFooter;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.QueryString["gcid"]!=null)
			{
				// The "gcid" value picks the Category whose Name becomes the title.
				Category gc=new Category(Convert.ToInt32(Request.QueryString["gcid"]));
				BinderTitle(gc.Name);
			}
			else BinderTitle(Language.GoodsCenter_Title);
		}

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
