/*
 * Composes and sends a member's site message, either new or as a reply. Page_Load reads messageID
 * from the query string and keeps it only when the current user (cookie slot 0) is that message's
 * recipient. InitData fills the form, and Send_Click inserts the new message with that id as its
 * parent, then marks the original as replied.
 */
namespace TalleLor.Web.Skin 
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.Utility;
	using TalleLor.Components.WebBase;
	using Business = TalleLor.Components.Business;

	/// <summary>
	///		MemberSendSiteMessage 的摘要说明。
	/// </summary>
	public class MemberSendSiteMessage : CalveLiaControl
	{
		protected Literal HeaderTitle;
		protected Literal HeaderBulletinDate;
		protected Literal HeaderDescription;
		protected Literal HeaderKeyWords;
		protected HtmlForm form;
		protected MainHeader MainHeader;
		protected LeftMenu LeftMenu;
		protected Literal CurrentUser;
		protected Literal TotalCount;
		protected TextBox Subject;
		protected RequiredFieldValidator Requiredfieldvalidator2;
		protected TalleLor.Controls.HtmlEditor Content;
		protected Button Send;
		protected MainFooter MainFooter;
		/// <summary>
		/// ID of the message being replied to; 0 means a new message, not a reply.
		/// </summary>
		private int id = 0;

		#region 页面事件处理
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Page.SmartNavigation = false;
			this.id = Utils.GetID(Request.QueryString["messageID"]);
			// 只能回复发给自己的消息
			if(new Business.SiteMessage(this.id).RecipientUserID != Convert.ToInt32(Business.User.GetUserCookie(0))) this.id = 0;
			// Runs only on first load; Send_Click calls InitData again after sending.
			if(!IsPostBack)
			{
				InitData();
			}
		}

		private void InitData()
		{
			// 载入当前用户
			CurrentUser.Text = Business.User.GetUserCookie(1);

			// 初始化编辑器
			Content.Width = 600;
			Content.Height = 250;
			Content.FormBar = false;
			Content.TableBar = false;
			Content.StyleID = "styleID";

			// 获取当前消息
			Business.SiteMessage Message = new Business.SiteMessage(this.id);

			TotalCount.Text = Message.GetUserNewMessageCount(Convert.ToInt32(Business.User.GetUserCookie(0))).ToString();
			// Prefixes the subject only for a valid reply, e.g. subject "Hello" becomes
			// "Re：Hello".
			if(this.id != 0)
			{
				Subject.Text = "Re：" + Message.Subject;
			}
		}
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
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


		protected void Send_Click(object sender, System.EventArgs e)
		{
			Business.SiteMessage Message = new Business.SiteMessage();
			// 添加用户信息
			Message.ParentID = this.id;
			Message.RecipientUserID = -1;
			Message.SenderUserID = Convert.ToInt32(Business.User.GetUserCookie(0));
			Message.Subject = Subject.Text;
			Message.Content = Content.Text;
			Message.Insert();

			// Reloads the original message after the insert and sets IsReply, only when replying.
			if(this.id != 0)
			{
				Message = new Business.SiteMessage(this.id);
				Message.IsReply = true;
				Message.Update();
			}

			MessageBox.Show(this.Page, Language.SiteMessage_SendSuccess);
			// Refreshes the new-message count shown after sending.
			InitData();
		}
	}
}
