/*
 * Fills the goods-centre page's head metadata. The title is the site name plus the language's
 * goods-centre title, and the description is the site URL. The keywords are the names of the
 * categories returned by GetChildClass(0,0), joined with spaces and cut to 60 characters. PageType
 * reports 4 to the base page.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
	using Config = TalleLor.Components.Business.Config;
	public class GoodsCenter : CalveLiaControlFullPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected MainHeader MainHeader;
		protected GoodsSortList GoodsList;
		protected GoodsCenterListTitle GoodsCenterListTitle1;
		protected GoodsCenterRight GoodsCenterRight;
		protected MainFooter MainFooter;
		/// <summary>
		/// Accumulates the category names for one request; each request gets a new page instance,
		/// so it starts empty.
		/// </summary>
		private string keywords = "";
		protected void Page_Load(object sender, System.EventArgs e)
		{
			BinderTitle(Config.Current.BasicInfo[TalleLor.Components.Business.Configs.BasicConfigNames.SiteName].ToString() + Language.GoodsCenter_Title);
			BinderDescription(Config.Current.BasicInfo[TalleLor.Components.Business.Configs.BasicConfigNames.SiteUrl].ToString());
			Category cat=new Category();
			dt=cat.GetChildClass(0,0);
			// Keywords are set only when categories exist; with none, BinderKeywords is not
			// called.
			if(dt!=null&&dt.Rows.Count>0)
			{
				for(int i=0;i<dt.Rows.Count;i++)
				{
					// Each name is followed by a space, e.g. "Books Toys " before trimming to 60
					// characters.
					keywords+=dt.Rows[i]["ClassName"].ToString()+" ";
				}
				BinderKeywords(Utils.Left(keywords,60));
			}
		}
		protected override int PageType
		{
			get
			{
				return 4;
			}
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
