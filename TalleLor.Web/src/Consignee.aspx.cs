/*
 * Lists the signed-in member's consignees in a paged repeater and lets the member delete one.
 * Page_Load sets the title and calls InitData, which reads the user id from cookie slot 0, fetches
 * that user's consignees, and either binds a page of them through Pagination or shows the
 * empty-state panel. li_ItemDataBound fills each row and gives its delete button the consignee id.
 * li_ItemCommand deletes only after IsUserConsignee finds that id among the user's rows, then
 * rebinds. OnInit wires both repeater handlers through InitializeComponent before calling
 * base.OnInit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Controls;
using Pagination = TalleLor.Components.Utility.Pagination;
using TalleLor.Web.Skin;

namespace TalleLor.Web
{
	public partial class Consignee : CalveLiaControlFullPage 
	{
		#region 属性定义
		//当前用户
		protected System.Web.UI.WebControls.Literal CurrentUser;
		//当前订货人
	    protected System.Web.UI.WebControls.Literal NoConsignee;
		protected System.Web.UI.WebControls.Panel InexistenceConsignee;
		protected System.Web.UI.WebControls.Panel CurrentConsignee;
		protected System.Web.UI.WebControls.Repeater ConsignesList;
		//页面Size
		protected System.Web.UI.WebControls.Literal PageSize;
		//页面num
		protected System.Web.UI.WebControls.Literal PageNumber;
		protected System.Web.UI.WebControls.Panel Paging;
        protected Literal HeaderTitle;
        protected Literal HeaderBulletinDate;
        protected Literal HeaderKeyWords;
        protected Literal HeaderDescription;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected MainHeader MainHeader;
        protected LeftMenu LeftMenu;
        protected MainFooter MainFooter;
		#endregion
		
		#region Load
		protected void Page_Load(object sender, System.EventArgs e)
		{			
            BinderTitle(Language.Member_ConsigneeDetail_PageTitle);
            InitData();			
		}
	
		private void InitData()
		{

			CurrentUser.Text = User.GetUserCookie(1);
			Components.Business.Consignee newConsignee = new Components.Business.Consignee();
			//获取订货人信息
            dataView = newConsignee.GetConsigneeForDataView(Convert.ToInt32(Utils.IsNumericForTry(User.GetUserCookie(0),"0")));
            // A null view and an empty view both take the else branch and show the no-consignee
            // panel.
            if (dataView != null && dataView.Count > 0)
			{
				//订货人信息
				Paging.Controls.Clear();
				// The pager is rebuilt on every call because InitData runs again after a delete
				// command.
				Paging.Controls.AddAt(0,Pagination.Paging());
                Pagination pagination = new Pagination();
                // Convert.ToInt32 turns a null Text into 0 but throws on empty or non-numeric
                // text.
                pagination.PageSize = Convert.ToInt32(PageSize.Text);
                pagination.PageNumber = Convert.ToInt32(PageNumber.Text);
                // The pager links use this URL template, with $Page$ as the page-number token.
                pagination.RepeaterDataBind(ConsignesList, dataView, Paging, "MemberShip.aspx?c=2&page=$Page$");
			}				
			//无订货人信息
			else
			{		
				InexistenceConsignee.Visible=true;
				CurrentConsignee.Visible=false;
				// NoConsignee is null-checked here while the two panels above are not.
				if (NoConsignee != null) NoConsignee.Visible = true;
			}		
		}
		#endregion
		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		/// <summary>
		/// The handlers are attached during OnInit, so they are in place before the repeater raises
		/// ItemCommand on a postback.
		/// </summary>
		private void InitializeComponent()
		{			
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			ConsignesList.ItemDataBound += new RepeaterItemEventHandler(li_ItemDataBound);
			ConsignesList.ItemCommand += new RepeaterCommandEventHandler(li_ItemCommand);
			this.ID = "CurrentConsignee";
		}	
		//订货人行项目数据绑定
		private void li_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{			
			// Header, footer and separator rows carry no data item, so only Item and
			// AlternatingItem rows are filled in.
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{				
				drv = (DataRowView)e.Item.DataItem;
				//姓名
				Literal username = (Literal)e.Item.FindControl("name");			
				username.Text = drv["CName"].ToString();
				//地址
				Literal Address = (Literal)e.Item.FindControl("Address");			
				Address.Text = drv["CAddress"].ToString();			
				//编辑
				HtmlAnchor edit = (HtmlAnchor)e.Item.FindControl("Edit");			 
				//编辑按钮链接
				edit.Attributes.Add("title",Language.Member_ConsigneeList_EditButton_Alt);
				edit.HRef="../../MemberShip.aspx?c=7&cid="+ drv["ConsigneeID"].ToString();
				//删除按钮
				LinkButton del=(LinkButton)e.Item.FindControl("Del");			 
				
				//删除按钮链接
				del.Attributes.Add("onclick","return confirm('"+Language.Member_ConsigneeList_Delete+"')");
				// "Del" is the only command name that li_ItemCommand acts on.
				del.CommandName="Del";				
				// The id travels as a string and is compared as a string in IsUserConsignee.
				del.CommandArgument=drv["ConsigneeID"].ToString();
			}
		}	
		//订货人角项目Command绑定
		private void li_ItemCommand(object source, RepeaterCommandEventArgs e)
		{	
			// The id comes from the posted command argument, so ownership is checked again before
			// the delete.
			TalleLor.Components.Business.Consignee consignee = new TalleLor.Components.Business.Consignee(Convert.ToInt32(e.CommandArgument));	
			// The delete only goes ahead when the id appears among the current user's own
			// consignees.
			if(e.CommandName=="Del" && IsUserConsignee(e.CommandArgument.ToString()))
			{
				consignee.Delete();
			}
			// Rebinds after the command so that the list reflects the delete.
			InitData();
		}
		//判断订货人是否属于当前用户
		private bool IsUserConsignee(string consigneeID)
		{
			Components.Business.Consignee userConsignee = new Components.Business.Consignee();
			// This is the same per-user lookup that InitData makes.
			DataView view = userConsignee.GetConsigneeForDataView(Convert.ToInt32(Utils.IsNumericForTry(User.GetUserCookie(0),"0")));
			if (view == null) return false;
			foreach (DataRowView row in view)
			{
				// The match is an exact string comparison, for example argument "15" against a
				// ConsigneeID column that prints as "15".
				if (row["ConsigneeID"].ToString() == consigneeID) return true;
			}
			// Both an empty list and an id that matches no row return false, so no delete happens.
			return false;
		}
		#endregion
	}
}
