/*
 * Shows bulletins in a paged admin grid where each row can be moved up or down, deleted or opened
 * for editing. The grid keeps no view state, so Page_Load rebinds it on every request and the page
 * index travels in ViewState["PageIndex"]. Every command and page change ends by calling LoadData
 * again.
 */
namespace TalleLor.Web.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.WebBase;
	using TalleLor.Controls;

	/// <summary>
	///		AdminBulletin 的摘要说明。
	/// </summary>
	public class AdminBulletin : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid ListData;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The saved index is applied first so the rebind recreates the page the user was on.
			// Rebinding here, before postback events run, lets the row commands reach
			// ListData_ItemCommand.
			if (ViewState["PageIndex"] != null)
				ListData.CurrentPageIndex = (int)ViewState["PageIndex"];
			LoadData();			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			// The authority check runs after the grid handlers are wired and before Page_Load.
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.ListData.ItemCreated += new DataGridItemEventHandler(ListData_ItemCreated);
			this.ListData.ItemCommand += new DataGridCommandEventHandler(ListData_ItemCommand);
			this.ListData.ItemDataBound += new DataGridItemEventHandler(this.ListData_ItemDataBound);	
			this.ListData.PageIndexChanged += new DataGridPageChangedEventHandler(ListData_PageIndexChanged);
		}
		#endregion
		/// <summary>
		/// 检测管理员是否有本栏目的权限
		/// </summary>	
		private void IsHaveAuth()
		{
			CheckAuth(AuthorityName.BulletinManagement);						
		}

		private void LoadData()
		{
			Bulletin b =new Bulletin();
			Dt = b.GetBulletinsForTable();

			ListData.EnableViewState = false;
			// The index is recomputed by Utils.GetCurrentPage from the grid and the freshly loaded
			// table, then saved so the next request restores it.
			ListData.CurrentPageIndex = Utils.GetCurrentPage(ListData,Dt);
			ViewState["PageIndex"] = ListData.CurrentPageIndex;
			ListData.DataSource =Dt;
			ListData.DataBind();      			
		}

		#region DataGrid事件代码区
		private void ListData_ItemCreated(object sender, DataGridItemEventArgs e)
		{	
			// Only data rows get the row colour, the delete confirmation and the edit link; the
			// pager row is handled below.
			if (e.Item.ItemType != ListItemType.Header & e.Item.ItemType != ListItemType.Footer & e.Item.ItemType != ListItemType.Pager )
			{			
				Utils.SetRowColor(e);
				e.Item.Cells[0].Attributes.Add("style","padding-left:10px");	
				//为删除设置Javascript
				LinkButton Comm_Del = (LinkButton)e.Item.Cells[e.Item.Cells.Count-1].FindControl("Del");
				Comm_Del.Attributes.Add("onclick","return confirm('您确定要删除该公告吗？');");			
				HyperLink Comm_Edit = (HyperLink)e.Item.Cells[e.Item.Cells.Count-1].FindControl("Edit");	
				// A row whose data key is 7 gets the link AddBulletin.aspx?id=7.
				Comm_Edit.NavigateUrl ="AddBulletin.aspx?id="+ListData.DataKeys[e.Item.ItemIndex];
			}
			if (e.Item.ItemType == ListItemType.Pager)
			{       
				//添加新的分页控件
				Pagination p = new Pagination();			
				p.TotalRecord = Dt.Rows.Count;
				// Pagination counts pages from one, so grid index 0 is shown as page 1.
				p.CurrentPageIndex = ListData.CurrentPageIndex +1;
				p.PageSize = ListData.PageSize;
				p.ChangePageClick += new CommandEventHandler(pg_ChangePageClick);
				p.SelectedChangePage += new EventHandler(pg_SelectedChangePage);
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(p);
			}
        }
		
		private void ListData_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			// Header, footer and pager rows have an ItemIndex of -1, so only data rows act on a
			// bulletin.
			if (e.Item.ItemIndex >= 0)
			{
				Bulletin b =new Bulletin(Convert.ToInt32(ListData.DataKeys[e.Item.ItemIndex]));				
				switch(e.CommandName)
		    	{
				case "Up":
			   		b.SwitchBulletin(e.CommandName);  //处理公告上移
			   		break;
				case "Down":
					b.SwitchBulletin(e.CommandName);  //处理公告下移
					break;
				case "Del":
					b.Delete(); //删除此公告
					break;
		    	}
				// Reloading after the command shows the new order or the removed row; an unknown
				// command name only reloads.
				LoadData();			
			}
		}		
		private void ListData_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			ListData.CurrentPageIndex = e.NewPageIndex;
			LoadData();
		}
		#endregion
		#region 自定义的事件处理函数
		private void pg_ChangePageClick(object sender, CommandEventArgs e)
		{
			ListData.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
			LoadData();
		}

		private void pg_SelectedChangePage(object sender, EventArgs e)
		{
			ListData.CurrentPageIndex = Convert.ToInt32(((DropDownList)sender).SelectedValue);
			LoadData();
		}
		#endregion
		private void ListData_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				DataRowView drv = (DataRowView)e.Item.DataItem;
				HyperLink hyperLink = ((System.Web.UI.WebControls.HyperLink)(e.Item.Cells[0].Controls[0]));
				// The link is made relative to the parent folder of this admin page.
				hyperLink.NavigateUrl ="../" + UrlLink.GetBulletinLink(drv["BulletinID"].ToString());	
			}			
		}
	}
}
