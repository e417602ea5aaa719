/*
 * Shows the logged-in member's saved favorite goods in a repeater and lets each one be deleted.
 * Page_Load sets the head title, description and keywords on every request, but it loads the list
 * through InitData only on the first request. After that, li_ItemCommand rebuilds the repeater.
 * InitData reads the favorites for the user taken from the cookie and either binds them or
 * switches to the empty-list panel. li_ItemDataBound fills each row and stores the row's
 * FavoriteID on its delete button, which li_ItemCommand reads back to delete the favorite and
 * rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
	using Config = TalleLor.Components.Business.Config;
	using Configs = TalleLor.Components.Business.Configs;
	/// <summary>
	/// MyFavorite 的摘要说明。
	/// </summary>
	public class MyFavorite : TalleLor.Components.WebBase.CalveLiaControlFullPage
	{
		#region					页面标题:首页>会员服务>我的收藏
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		#endregion

		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.UserControl MainHeader;
		protected System.Web.UI.UserControl LeftMenu;
		protected System.Web.UI.WebControls.Panel CurrentFavorite;
		protected System.Web.UI.WebControls.Repeater li;
		protected System.Web.UI.WebControls.Panel InexistenceFavorite;
		protected System.Web.UI.UserControl MainFooter;
		protected System.Web.UI.WebControls.Literal NoFavorite;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//网页标题
			this.BinderLiteral(this.HeaderTitle, this.Language.Member_Favorite_PageTitle);
			//网页描述
			this.BinderLiteral(this.HeaderDescription,Config.Current.BasicInfo[Configs.BasicConfigNames.SiteDescription].ToString());
			//关键字
			this.BinderLiteral(this.HeaderKeyWords,Config.Current.BasicInfo[Configs.BasicConfigNames.SiteKeywords].ToString());
			this.BinderTitle(this.Language.Member_Favorite_PageTitle);
			this.BinderKeywords(Config.Current.BasicInfo[Configs.BasicConfigNames.SiteKeywords].ToString());
			this.BinderDescription(Config.Current.BasicInfo[Configs.BasicConfigNames.SiteDescription].ToString());
			// Postbacks skip the load here, because the delete path rebinds the list itself after
			// changing the data.
			if(!IsPostBack)InitData();
		}
		#region 初始化信息
		private void InitData()
		{
			TalleLor.Components.Business.User u= new User(User.GetUserCookie(1));
			Favorite f=new Favorite();
			dt=f.AdminFavoriteInfo(u.ID);
			// A null table, not an empty one, switches to the empty-list panel; a table with zero
			// rows is still bound to the repeater and simply shows no items.
			if(dt != null)
				this.BinderRepeater(this.li,dt.DefaultView);
			else 
			{
				this.InexistenceFavorite.Visible=true;
				this.CurrentFavorite.Visible=false;
				this.BinderLiteral(this.NoFavorite, this.Language.Member_FavoriteList_Empty);
			}
		}
		#endregion

		#region  初始化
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
			this.li.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.li_ItemDataBound);
			this.li.ItemCommand += new System.Web.UI.WebControls.RepeaterCommandEventHandler(this.li_ItemCommand);
		}
		#endregion

		#region 列表绑定事件
		private void li_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			// Header, footer and separator items carry no data row, so only data items are filled.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				drv=(System.Data.DataRowView)e.Item.DataItem;
				Literal lr;
				lr=(Literal)e.Item.FindControl("goodsName");
				lr.Text=drv["GoodsName"].ToString();
				System.Web.UI.HtmlControls.HtmlAnchor ha;
				ha=(System.Web.UI.HtmlControls.HtmlAnchor)e.Item.FindControl("goodsLink");
				ha.HRef="#";
				lr=(Literal)e.Item.FindControl("marketPrice");
				// Both price columns must hold numbers and JoinDate must hold a date, because
				// Convert.ToDecimal and Convert.ToDateTime throw on DBNull.
				lr.Text=Utils.GetMoneyString(Convert.ToDecimal(drv["MarketPrice"]));
				lr=(Literal)e.Item.FindControl("memberPrice");
				lr.Text=Utils.GetMoneyString(Convert.ToDecimal(drv["MemberPrice"]));
				lr=(Literal)e.Item.FindControl("favoriteDate");
				lr.Text=Convert.ToDateTime(drv["JoinDate"]).ToShortDateString();
				ha=(System.Web.UI.HtmlControls.HtmlAnchor)e.Item.FindControl("buy");
				ha.HRef="#";
				LinkButton ld=(LinkButton)e.Item.FindControl("Del");
				// The client-side confirm returns false on cancel, which stops the postback, so
				// the delete command reaches the server only when the member agrees.
				ld.Attributes.Add("onclick","return confirm('" + this.Language.Member_FavoriteList_ConfirmDelete + "')");
				// The favorite's ID travels on the button, so li_ItemCommand can rebuild the
				// Favorite from it without another lookup.
				ld.CommandArgument=drv["FavoriteID"].ToString();
				
			}
		}
		#endregion

		#region 列表命令事件
		private void li_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			// The Favorite is built from the argument for any command, but only "Del" deletes it.
			Favorite f=new Favorite(Convert.ToInt32(e.CommandArgument));
			if(e.CommandName=="Del")
			{
				f.Delete();
			}
			// The list is rebound after every command so it shows the deletion; on postback this
			// is the only rebinding, since Page_Load skips InitData then.
			InitData();
		}
		#endregion
	}
}
