/*
 * Lists a member's site messages, either the ones sent or the ones received, depending on the "os"
 * query value (1 selects sent). Page_Load parses os into osInt and registers a navigation script
 * that uses it. On a first load it calls InitData, which shows the user name and new-message
 * count, fetches the messages for the cookie's user id and hands them to BindData for paged
 * binding. MessageList_ItemDataBound fills each row, and MessageList_ItemCommand deletes a message
 * on the side that matches osInt and reloads through InitData. The postback handler relies on
 * Page_Load having set osInt earlier in the same request.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using TalleLor.Components;
    using TalleLor.Components.Business;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Utility;

	public class MemberSiteMessageList : CalveLiaControl
	{
		/// <summary>
		/// Parsed "os" query value; 1 means the sent-messages view, any other value means received.
		/// </summary>
		long osInt;

		#region 控件声明
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected TalleLor.Web.Skin.MainHeader MainHeader;
		protected TalleLor.Web.Skin.LeftMenu LeftMenu;
		protected System.Web.UI.WebControls.Literal CurrentUser;
		protected System.Web.UI.WebControls.Literal TotalCount;
		protected System.Web.UI.WebControls.Literal headerName;
		protected System.Web.UI.WebControls.Repeater MessageList;
		protected System.Web.UI.WebControls.Panel Paging;
		protected System.Web.UI.WebControls.Literal PageSize;
		protected System.Web.UI.WebControls.Literal PageNumber;
		protected TalleLor.Web.Skin.MainFooter MainFooter;
		#endregion
		#region Web 窗体设计器生成的代码
		#region 页面事件区域
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.Page.SmartNavigation = false;

			osInt = Utils.GetID(Request.QueryString["os"]);

			// Passes osInt to the client-side SetCurrentNavi function so the page highlights the
			// current navigation entry.
			this.Page.RegisterStartupScript( "SetCurrentNavi", "<script>SetCurrentNavi(" + osInt + ")</script>" );

			// Postbacks do not refetch here; a delete rebinds the list through
			// MessageList_ItemCommand instead.
			if(!IsPostBack)
			{
				InitData();
			}
		}
		private void InitData()
		{
			// Cookie slot 1 holds the display name and slot 0 the numeric user id, which
			// Convert.ToInt32 parses below.
			CurrentUser.Text = User.GetUserCookie(1);

            if (osInt == 1)
            {
                headerName.Text = Language.SiteMessage_SendTo;
            }
            else
            {
                headerName.Text = Language.SiteMessage_ComeFrom;
            }

            SiteMessage message = new SiteMessage();
            
            // The new-message count comes from GetUserNewMessageCount whatever the os value is.
            TotalCount.Text = message.GetUserNewMessageCount(Convert.ToInt32(User.GetUserCookie(0))).ToString();

			int userId = Convert.ToInt32(User.GetUserCookie(0));
			if(osInt == 1)
			{
				dt = message.GetUserSendedSiteMessage(userId);
			}
			else
			{
				dt = message.GetUserRecivedSiteMessage(userId);
			}

            // A null result becomes an empty table, so BindData still builds the pager.
            if (dt == null)
                dt = new DataTable();
            
			BindData(this.dt);
		}
		#endregion
		#region 信息列表绑定
		/// <summary>
		/// 信息列表绑定
		/// </summary>
		private void BindData(DataTable _dt)
		{
			if(_dt != null)
			{
                // The $Page$ token in the link template carries the page number, and os is kept so
                // paging stays in the same view.
                string url = "MemberShip.aspx?c=12&page=$Page$&os=" + osInt.ToString();

                // Clearing first stops a rebind after a delete from stacking a second pager into
                // the panel.
                Paging.Controls.Clear();
                Paging.Controls.AddAt(0, Pagination.Paging());

                Pagination pager = new Pagination();
                // Page size and number come from literals in the skin markup; Convert.ToInt32
                // throws FormatException if their text is not numeric.
                pager.PageSize = Convert.ToInt32(PageSize.Text);
                pager.PageNumber = Convert.ToInt32(PageNumber.Text);

                // Binds the field dt, which is the same table that InitData passes in as _dt.
                pager.RepeaterDataBind(MessageList, dt.DefaultView, Paging, url);
			}
		}
		#endregion
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.MessageList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.MessageList_ItemDataBound);
			this.MessageList.ItemCommand += new System.Web.UI.WebControls.RepeaterCommandEventHandler(this.MessageList_ItemCommand);
		}
		#endregion 

		private void MessageList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item ||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				drv=(DataRowView) e.Item.DataItem;
				SiteMessage message = new SiteMessage(drv);
			
				Literal litControl = (Literal)e.Item.FindControl("MessageState");
				// Unread messages get the "new" icon; read messages get the "reply" icon if they
				// were answered and the default icon otherwise.
				if(message.IsRead == false)
				{
					litControl.Text = "<img src='admin/images/message_new.gif' border='0' />";
				}
				else
				{
					if(message.IsReply == false)
						litControl.Text = "<img src='admin/images/message_default.gif' border='0' />";
					else
						litControl.Text = "<img src='admin/images/message_reply.gif' border='0' />";
				}

				//标题
				HtmlAnchor aControl = (HtmlAnchor)e.Item.FindControl("MessageSubject");

                // The subject links to the detail page with the message id, and os is passed along
                // so the detail page knows which side is viewing.
                BinderHtmlAnchor(aControl, message.Subject, "../../MemberShip.aspx?c=14&messageID=" + message.ID.ToString() + "&os=" + osInt.ToString(), false);

				//接收时间
                litControl = (Literal)e.Item.FindControl("JoinTime");
				litControl.Text = message.JoinTime.ToString();
				
				litControl = (Literal)e.Item.FindControl("Sender");
                // The sender column always shows the shop-host label, not a per-row value.
                litControl.Text = Language.SiteMessage_Shophost;

				//删除
				LinkButton del = (LinkButton)e.Item.FindControl("Del");
				del.CommandName = "Del";
				del.CommandArgument = message.ID.ToString();
				// If the user cancels the confirm dialog, the handler returns false and the delete
				// postback never happens.
				del.Attributes["onclick"] = "return confirm('"+Language.SiteMessage_Del+"')";
		
			}
		}

		private void MessageList_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			if(e.CommandName == "Del")
			{
				// The message id travels in CommandArgument. The sent view calls SenderDelete and
				// the received view calls RecipientDelete, and InitData then reloads the counts
				// and the list.
				SiteMessage message = new SiteMessage(Convert.ToInt32(e.CommandArgument));
				if(osInt==1)
					message.SenderDelete();
				else
					message.RecipientDelete();
				InitData();
			}
		}
	}
}
