/*
 * Shows the list of user controls in a paged grid of 20 rows with a custom pager. InitDataSource
 * fetches and binds the list on every request, and each pager handler sets the page index and
 * calls it again. ItemCreated swaps the grid's pager for a Pagination control. ItemDataBound adds
 * the view, edit and detail links and the delete confirmation to each row.
 */
namespace TalleLor.Web.Admin.Ascx
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using TalleLor.Components;
    using TalleLor.Components.WebBase;
    using TalleLor.Components.Utility;
	using TalleLor.Components.Business.Control;
	using TalleLor.Controls;
	using Pagination = TalleLor.Controls.Pagination;
  


	/// <summary>
	///		ControlList 的摘要说明。
	/// </summary>
	public class ControlList : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected DataGrid controlList;

		private TalleLor.Components.Business.Control.UserControl uc;
		/// <summary>
		/// Kept for ItemCreated, which reads its row count when it builds the pager, so it must be
		/// set before DataBind.
		/// </summary>
		private DataTable dataSource;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitDataSource();
		}
		#region 初始化数据源
		private void InitDataSource()
		{
			uc=new TalleLor.Components.Business.Control.UserControl();
			this.controlList.PageSize = 20;
			dataSource =uc.GetControlList();
			this.controlList.DataSource = dataSource;
			this.controlList.DataBind();
		}

		#endregion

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
			if(this.controlList!=null) this.controlList.ItemCreated += new DataGridItemEventHandler(this.controlList_ItemCreated);
			if(this.controlList!=null) this.controlList.ItemDataBound += new DataGridItemEventHandler(this.controlList_ItemDataBound);
		}
		#endregion

		#region 主页面的分页控件事件处理程序
		private void controlList_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Pager)
			{
				// Replaces the grid's own pager links with a Pagination control built from the
				// current list size and page.
				Pagination pg = new Pagination();
				pg.TotalRecord = this.dataSource.DefaultView.Count;
				// The grid's index is zero-based and Pagination gets it plus one, so grid index 0
				// shows as page 1.
				pg.CurrentPageIndex =this.controlList.CurrentPageIndex +1;
				pg.PageSize = this.controlList.PageSize;
				pg.ChangePageClick +=new CommandEventHandler(pg_ChangePageClick);
				pg.SelectedChangePage +=new EventHandler(pg_SelectedChangePage);
				pg.EnableViewState=true;
				(e.Item.Cells[0]).Controls.Clear();
				(e.Item.Cells[0]).Controls.Add(pg);
				e.Item.HorizontalAlign=HorizontalAlign.Right;
			}
		}
		private void pg_ChangePageClick(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			// The command argument is used directly as the grid's zero-based page index, and the
			// list is then rebound.
			this.controlList.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
			InitDataSource();
		}
		private void pg_SelectedChangePage(object sender, System.EventArgs e)
		{
			// The sender is the pager's drop-down list, and its selected value becomes the page
			// index.
			this.controlList.CurrentPageIndex =Convert.ToInt32(((DropDownList)(sender)).SelectedValue);
			InitDataSource();
		}
		#endregion
		private void controlList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRowView row=(DataRowView)e.Item.DataItem;
				int i=0;
				string id=row["ID"].ToString();
				// Wraps the first cell's text in a link to ControlManage.aspx with op=1 and the
				// row's ID.
				e.Item.Cells[i].Text="<a href=\"ControlManage.aspx?op=1&ID="+id+"\">"+e.Item.Cells[i].Text+"</a>";
				LinkButton del=(LinkButton)e.Item.Cells[2].FindControl("delete");
				if(del!=null)
				{
					del.Attributes["onclick"] = "return confirm('确定要删除此控件吗?')";
				}
			
				HyperLink view=(HyperLink)e.Item.Cells[2].FindControl("Edit");
				if(view!=null)
				{
					// The edit link uses op=2 and the detail link op=3, both with the row's ID.
					view.NavigateUrl="../ControlManage.aspx?op=2&id="+id;
				}
				view=(HyperLink)e.Item.Cells[2].FindControl("detail");
				if(view!=null)
				{
					view.NavigateUrl="../ControlManage.aspx?op=3&id="+id;
				}
			}
		}

	}
}
