/*
 * Shows one site message, picked by the messageID query value, and lets the member reply to it or
 * delete it. The os query value picks the mailbox: 1 means the member sent the message, and any
 * other value means the member received it. Page_Load reads both values on every request so the
 * button handlers can use them, while InitData fills the page only on first load. Both InitData
 * and Del_Click first check that the cookie user holds that role in the message.
 */
using System;
using System.Web.UI.WebControls;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;
using TalleLor.Components.Utility;
using TalleLor.Components.WebBase;





namespace TalleLor.Web.Skin
{
	public class MemberViewSiteMessage : CalveLiaControl
	{
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected MainHeader MainHeader;
		protected LeftMenu LeftMenu;
		protected System.Web.UI.WebControls.Literal CurrentUser;
		protected System.Web.UI.WebControls.Literal TotalCount;
		protected System.Web.UI.WebControls.Literal SendDate;
		protected System.Web.UI.WebControls.Literal SendUser;
		protected System.Web.UI.WebControls.Literal RecipientUser;
		protected System.Web.UI.WebControls.Literal Subject;
		protected System.Web.UI.WebControls.Literal Content;
		protected System.Web.UI.WebControls.Button Reply;
		protected System.Web.UI.WebControls.Button Del;
		protected MainFooter MainFooter;

		/// <summary>
		/// Fields don't survive between requests, so Page_Load sets id and osInt again on every
		/// load, postbacks included.
		/// </summary>
		int id = 0;
		long osInt;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			id = Convert.ToInt32(Request.QueryString["messageID"]);
			osInt = Utils.GetID(Request.QueryString["os"]);
			Page.RegisterStartupScript("SetCurrentNavi","<script>SetCurrentNavi("+osInt+")</script>");
			
			if(!IsPostBack)
			{
				InitData();
			}
		}

		void InitData()
		{
			CurrentUser.Text = User.GetUserCookie(1);

			SiteMessage siteMessage = new SiteMessage(id);
			// With os 1 the sender ID must equal cookie value 0, otherwise the recipient ID must;
			// on a mismatch nothing is filled in.
			if((osInt == 1 ? siteMessage.SenderUserID : siteMessage.RecipientUserID) != Convert.ToInt32(User.GetUserCookie(0))) return;
			
			TotalCount.Text = siteMessage.GetUserNewMessageCount(Convert.ToInt32(User.GetUserCookie(0)))
				.ToString();

			SendDate.Text = siteMessage.JoinTime.ToString();

			BasicConfig bc = new BasicConfig();
			
			// A sent message shows the member as sender and hides Reply; a received one swaps the
			// names and is marked read and saved.
			if(osInt == 1)
			{
				SendUser.Text = User.GetUserCookie(1);
				RecipientUser.Text = bc.ShopName;
				Reply.Visible = false;
			}
			else
			{
				SendUser.Text = bc.ShopName;
				RecipientUser.Text = User.GetUserCookie(1);
				siteMessage.IsRead = true;
				siteMessage.Update();
			}
			Subject.Text = siteMessage.Subject;
			Content.Text = siteMessage.Content;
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

		protected void Reply_Click(object sender, System.EventArgs e)
		{
			// Passing true ends the current response after the redirect.
			Response.Redirect("MemberShip.aspx?c=13&messageID="+id.ToString(),true);
		}

		protected void Del_Click(object sender, System.EventArgs e)
		{
			SiteMessage siteMessage = new SiteMessage(id);
			// If the cookie user doesn't hold this role, the handler returns without deleting or
			// redirecting.
			if((osInt == 1 ? siteMessage.SenderUserID : siteMessage.RecipientUserID) != Convert.ToInt32(User.GetUserCookie(0))) return;
			if(osInt == 1)
			{
			   siteMessage.SenderDelete();
			}
			else
			{
				siteMessage.RecipientDelete();
			}
			// The redirect passes the same os value back, so the member returns to the same
			// mailbox.
			MessageBox.ShowAndRedirect(this.Page,Language.SiteMessage_DelSuccess,"MemberShip.aspx?c=12&os="+osInt);
		}
	}
}
