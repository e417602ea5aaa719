/*
 * Lists the login log rows for the user whose ID is in the uid query value, in a paged grid where
 * each row can be deleted. Deleting a row also lowers that user's LoginCount by one, which undoes
 * the count added at login. Paging uses a Pagination control placed in the grid's pager row. Its
 * events set the grid page and rebind through InitData.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	public class UserLogInfo : CalveLiaAdminPage
	{
		#region UI Controls
		protected HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid li;
		#endregion
		#region Events
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string pageIndex=Request.QueryString["Page"];
			string key=Request.QueryString["key"];
			if(!IsPostBack)
			{
				InitData();
			}
		}
		#endregion
		#region Deal
		private void InitData()
		{
			Components.Business.Log l=new Components.Business.Log();
	
			Dt=l.GetUserLog(Convert.ToInt32(Request.QueryString["uid"])).Table;

			li.DataSource=Dt;
			// The page index must be set before DataBind so that the grid renders that page.
			li.CurrentPageIndex=TalleLor.Components.Utils.GetCurrentPage(li,Dt);
			li.DataBind();
		}
		#endregion
		#region Web Form Designer generated code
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
			li.ItemCreated+=new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemCreated);
			li.ItemCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_ItemCommand);
			li.ItemDataBound+=new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemDataBound);
		}

		#endregion

		#region Event of Functions
		private void li_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)
			{
				if(e.Item.ItemIndex!=-1)
				{
					// Cell 2 shows the 1-based row number within the current page, so the third
					// row on any page shows 3.
					e.Item.Cells[2].Text=(e.Item.ItemIndex+1).ToString();
				}

				// The first control in the last cell is taken as the delete link; it gets a
				// confirm prompt and the "Del" command.
				TableCell cell=e.Item.Cells[e.Item.Cells.Count-1];
				LinkButton l=(LinkButton)cell.Controls[0];
				
				l.Attributes.Add("onclick","return confirm('您确定要删除这条记录吗？')");
				l.CommandName="Del";
			}
		}

		private void li_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Cell 0 holds the log ID and cell 1 the user ID; both are loaded before the command
			// name is checked.
			Components.Business.Log log=new Components.Business.Log(Convert.ToInt32(e.Item.Cells[0].Text));
			User u=new  User (Convert.ToInt32(e.Item.Cells[1].Text));
			switch(e.CommandName)
			{
				case "Del":
					u.LoginCount--;
					u.Update();
					log.Delete();
					break;

			}
			InitData();
		}

		private void li_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Pager)
			{
				Controls.Pagination pg=new Controls.Pagination();
				pg.TotalRecord=Dt == null ? 0 : Dt.DefaultView.Count;
				//set pager index to datagrid index +1
				pg.CurrentPageIndex=li.CurrentPageIndex+1;
				pg.PageSize=li.PageSize;
				pg.ChangePageClick += new CommandEventHandler(this.pg_ChangePageClick);
				pg.SelectedChangePage += new EventHandler(this.pg_SelectedChangePage);
				pg.EnableViewState=true;
			

				// The grid's own pager content is cleared so that only the Pagination control
				// shows.
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(pg);
			}
		}

		private void pg_ChangePageClick(object sender, CommandEventArgs e)
		{
			// Both pager handlers set the page first and then call InitData, which rebinds the
			// grid at that page.
			li.CurrentPageIndex=Convert.ToInt32(e.CommandArgument);
			InitData();
		}
		private void pg_SelectedChangePage(object sender, System.EventArgs e)
		{
			li.CurrentPageIndex=Convert.ToInt32(((DropDownList)sender).SelectedValue);
			InitData();
		}
		#endregion
	}
}
