/*
 * Serves as the code-behind for a home page. On load it turns off smart navigation and makes sure
 * a footer control exists. It calls Utils.ExecuteNoFooter when no footer is found, then binds the
 * page title, description and keywords from the site's basic configuration. The tree search runs
 * only when the MainFooter field is null.
 */
using System;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Configs;
using System.Web.UI;

namespace TalleLor.Web.Skin
{
	using Config = TalleLor.Components.Business.Config;
	public class Index : TalleLor.Components.WebBase.CalveLiaControlFullPage
	{
		#region 页面控件
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected MainHeader MainHeader;
		protected IndexLogin IndexLogin;
		protected IndexBulletin IndexBulletin;
		protected ShowResearch Showresearch2;
		protected SellList SellList;
		protected GoodsSortList GoodsSortList;
		protected ArticleList ArticleList;
		protected SaleGoods SaleGoods;
		protected RecommendGoods RecommendGoods;
		protected NewGoods NewGoods;
		protected FriendLink FriendLink;
		protected ImageLink ImageLink;
		protected MainFooter MainFooter;
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.Page.SmartNavigation=false;
			if(MainFooter==null)
			{
				// Any control deriving from MainFooterBase, at any depth, counts as a footer.
				if(!CheckFooter(this.Controls))
				{
					Utils.ExecuteNoFooter();
				}
			}
			InitData();
		}

		private bool CheckFooter(ControlCollection controls)
		{
			bool hasfooter=false;
			// An empty collection skips the loop and returns false.
			foreach(Control o in controls)
			{
				if(o is MainFooterBase)
				{
					hasfooter=true;
					break;
				}
				else
				{
					// Searches depth-first into each child; a true result breaks out at once, so
					// later siblings cannot reset it.
					hasfooter=CheckFooter(o.Controls);
					if(hasfooter)
					{
						break;
					}
				}
			}
			return hasfooter;
		}

		private void InitData()
		{
			this.BinderTitle(Config.Current.BasicInfo[BasicConfigNames.SiteTitle].ToString());  
			this.BinderDescription(Config.Current.BasicInfo[BasicConfigNames.SiteDescription].ToString());  
			this.BinderKeywords(Config.Current.BasicInfo[BasicConfigNames.SiteKeywords].ToString());  
		}
		protected override int PageType 
		{
			get
			{
				return 1;
			}
		}	

			
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before the base initialization.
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
