/*
 * Admin start page showing a shop summary: counts of new orders, unanswered messages, unreviewed
 * comments, stock alerts, new site mail and goods, storage use, and today's new members. LoadData
 * and LoadMember fill it on the first request, and again after reFileSize_Click refreshes the
 * stored file sizes. The two search buttons act only on the client: they send the typed text to
 * the order page as search and to the member page as key.
 */
namespace TalleLor.Web.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.WebBase;
	using Business = TalleLor.Components.Business;

	/// <summary>
	///		AdminShopInfo 的摘要说明。
	/// </summary>
	public class AdminShopInfo : CalveLiaAdminPage
	{
		protected HtmlForm Form1;
		protected Literal UserName;
		protected Literal LastLoginTime;
		protected Literal OrderCount;
		protected Literal LeaveWordCount;
		protected Literal SiteMessageCount;
		protected Literal CommentCount;
		protected Literal GoodsAlertCount;
		protected Literal GoodsCount;
		protected LinkButton reFileSize;
		protected Literal ImgSpace;
		protected Literal DataSpace;
		protected Literal SumSpace;
		protected TextBox OrderForm;
		protected Button OrderSearch;
		protected TextBox MemberInfo;
		protected Button MeberSearch;
		protected Repeater MListInfo;
		protected HtmlAnchor MemberName;
		protected HtmlTableCell JoinDate;

		#region 载入数据和数据绑定
		/// <summary>
		/// 增加属性和事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			if(!IsPostBack)
			{
				LoadData();
				LoadMember();
			}
			// These handlers are set on every request. The script navigates away, so the buttons
			// never post back, and AdminOrderForm reads search as an order number.
			OrderSearch.Attributes.Add("onclick","window.location = 'AdminOrderForm.aspx?search='+document.getElementById('"+OrderForm.ClientID+"').value+'';return;");
			MeberSearch.Attributes.Add("onclick","window.location = 'AdminUser.aspx?key='+document.getElementById('"+MemberInfo.ClientID+"').value+'';return;");
		}
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
			this.MListInfo.ItemDataBound += new RepeaterItemEventHandler(this.MListInfo_ItemDataBound);
		}
		#endregion

		#region AdminShopInfo - 私有成员
		/// <summary>
		/// 绑定控件数据
		/// </summary>
		private void LoadData()
		{
			Business.Admin Admin = new Business.Admin();
			// Indexes 0 to 4 hold new orders, unanswered messages, unreviewed comments, stock
			// alerts and the goods total. Each notice except the goods total is shown only when
			// its count is above 0.
			int[] NewInfoCount = Admin.GetShopInfo();
			BinderLiteral(UserName,CurrentAdmin.Name);
			BinderLiteral(LastLoginTime,CurrentAdmin.LastLoginTime.ToString());
			if(NewInfoCount[0] > 0)
			{
				// The link passes state=1, which AdminOrderForm uses both to preselect its state
				// list and to filter the orders.
				BinderLiteral(OrderCount,"您有新订单 "+NewInfoCount[0]+" 条 <a href='AdminOrderForm.aspx?state=1' target='main'>[点击查看]</a>");
			}
			if(NewInfoCount[1] > 0)
			{
				BinderLiteral(LeaveWordCount,"您有未回复留言 "+NewInfoCount[1]+" 条 <a href='AdminLeaveWord.aspx?state=2' target='main'>[点击查看]</a>");
			}
			if(NewInfoCount[2] > 0)
			{
				BinderLiteral(CommentCount,"您有未审核的商品评论 "+NewInfoCount[2]+" 条 <a href='AdminComment.aspx?state=2' target='main'>[点击查看]</a>");
			}
			if(NewInfoCount[3] > 0)
			{
				BinderLiteral(GoodsAlertCount,"商品库存警告 "+NewInfoCount[3]+" 件 <a href='#' target='main'>[点击查看]</a>");
			}
			Business.SiteMessage MessageCount = new Business.SiteMessage();
			int SendMessageCount = MessageCount.GetUserNewMessageCount(-1);
			if(SendMessageCount > 0)
			{
				BinderLiteral(this.SiteMessageCount,"您有新邮件 "+SendMessageCount.ToString()+" 封 <a href='AdminSiteMessage.aspx?state=1&ms=1' target='main'>[点击查看]</a>");
			}
			BinderLiteral(GoodsCount,"您的网站已有商品 "+NewInfoCount[4]+" 件  <a href='ViewGoods.aspx' target='main'>[点击查看]</a>");

			// The storage figures are read from the basic config and formatted by
			// SFile.GetFileSizeForString.
			Business.Config config = new TalleLor.Components.Business.Config();
			BinderLiteral(ImgSpace,Business.SFile.GetFileSizeForString(config.BasicInfo[TalleLor.Components.Business.Configs.BasicConfigNames.SystemImageSpaceSize].ToString()));
			BinderLiteral(DataSpace,Business.SFile.GetFileSizeForString(config.BasicInfo[TalleLor.Components.Business.Configs.BasicConfigNames.SystemDataSpaceSize].ToString()));
			BinderLiteral(SumSpace,Business.SFile.GetFileSizeForString(config.BasicInfo[TalleLor.Components.Business.Configs.BasicConfigNames.SystemSumSpaceSize].ToString()));
		}

		/// <summary>
		/// 今天是否有新注册的会员,如果有就显示
		/// </summary>
		private void LoadMember()
		{
			Business.User User = new Business.User();
			MListInfo.DataSource = User.GetTodayRegisteredUsers();
			MListInfo.DataBind();
			// With no rows the repeater renders nothing, so a startup script fills the ListMeber
			// element with a no-members-today notice.
			if(MListInfo.Items.Count == 0)
			{
				this.RegisterStartupScript("nomember","<script>document.getElementById('ListMeber').innerHTML ='<table width=\"100%\" height = \"100%\" border=\"0\" cellpadding=\"3\" cellspacing=\"0\"><tr><td  align =center class=\"fontsize_black\">今日没有注册会员</td></tr></table>'</script>");
			}
		}

		/// <summary>
		/// 会员Repeater 绑定数据处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MListInfo_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRowView rowv = (DataRowView)e.Item.DataItem;
				HtmlAnchor a = (HtmlAnchor)e.Item.FindControl("MemberName");
				a.InnerText = rowv["Email"].ToString();
				// The email is URL-encoded inside the link but shown as plain text through
				// InnerText.
				a.HRef="AdminUser.aspx?key="+HttpUtility.UrlEncode(rowv["Email"].ToString());
				a.Title="查看更多信息";
				HtmlTableCell b = (HtmlTableCell)e.Item.FindControl("JoinDate");
				b.InnerText = rowv["JoinDate"].ToString();
				HtmlTableRow tr = (HtmlTableRow)e.Item.FindControl("mj");
				// Only plain Item rows get the grey background. onmouseout restores the row's own
				// colour, which is empty for alternating rows, after the hover colour set by
				// onmouseover.
				if(e.Item.ItemType == ListItemType.Item)
				{tr.Attributes.Add("style","BACKGROUND-COLOR:#dddddd");}
				tr.Attributes.Add("onmouseout", "this.style.backgroundColor=\"" + tr.Style["BACKGROUND-COLOR"] + "\"");
				tr.Attributes.Add("onmouseover", "this.style.backgroundColor=\"#cccccc\""); 
			}
		}
		#endregion


		protected void reFileSize_Click(object sender, System.EventArgs e)
		{
			// After refreshing the stored file sizes, the whole summary is reloaded, because on a
			// postback Page_Load skips its first-request loading.
			Business.SFile.UpdateFileSize(true,true);
			LoadData();
			LoadMember();
		}
	}
}
