/*
 * Shows every administrator in a grid, sorted by ID ascending, and lets the signed-in
 * administrator delete or edit accounts. LoadData fetches and binds the rows.
 * AdminList_ItemDataBound then reworks each data row: it relabels the role and status columns,
 * highlights the current administrator's row, and turns the delete and edit controls on or off. A
 * delete command removes the account whose ID was stored on that row, then reloads the grid so the
 * row disappears.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Data;
	using System.Security.Cryptography;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using TalleLor.Components;

	/// <summary>
	///		AdministratorList 的摘要说明。
	/// </summary>
	public class AdministratorList : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid adminList;

		#region 页面加载
		/// <summary>
		/// 当页面加载时。
		/// </summary>
		protected void Page_Load(
            object sender, 
            System.EventArgs e
            )
		{
			// Runs on every request, postbacks included, so the grid is rebuilt from the database
			// each time.
			LoadData();
		}

		#endregion

		#region 加载具体数据
		/// <summary>
		/// 加载具体数据。
		/// </summary>
		private void LoadData()
		{
			//从数据库中取ADMIN表,并对得到的数据表对象进行排序

			//得到管理员表
			Admin myAdmin = new Admin();
			//如果未设置任何属性；则返回ADMIN表中所有的数据
			DataTable adminTable = myAdmin.GetAllAdminsForTable();
			//创建DataView对象；.
			DataView adminView = adminTable.DefaultView;
			// Sorting is applied to the table's DefaultView, so the ascending ID order only
			// affects the bound view.
			adminView.Sort = "ID asc";
			adminList.DataSource = adminView;
			adminList.DataBind();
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
			this.adminList.ItemCommand += new DataGridCommandEventHandler(this.adminList_ItemCommand);
            this.adminList.ItemDataBound += new DataGridItemEventHandler(this.AdminList_ItemDataBound);

		}

		#endregion
        /// <summary>
        /// AdminList_ItemDataBound
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">连接对象</param>
        private void AdminList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Header, footer and pager items have no DataItem, so only data rows are processed.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                Utils.SetRowColor(e);
                DataRowView drv = (DataRowView)e.Item.DataItem;
                // The row ID and the current administrator's ID are compared as strings, e.g. "5"
                // against CurrentAdmin.ID 5 rendered as "5".
                string ids = drv["ID"].ToString();
                if (ids == CurrentAdmin.ID.ToString())
                {
                    e.Item.Cells[1].Text = "<font color=red>" + e.Item.Cells[1].Text + "</font>";
                    e.Item.Attributes["bgColor"] = "#EFEFEF";
                }
                // The role cell is compared case-insensitively, so "True" or "true" becomes the
                // system-administrator label. The status cell below needs exactly "True"; any
                // other text shows the locked label.
                if (e.Item.Cells[2].Text.ToLower() == "true")
                {
                    e.Item.Cells[2].Text = "系统管理员";
                }
                else
                {
                    e.Item.Cells[2].Text = "普通管理员";
                }
                if (e.Item.Cells[6].Text == "True")
                {
                    e.Item.Cells[6].Text = "正常";
                }
                else
                {
                    e.Item.Cells[6].Text = "已锁定";
                }
				LinkButton del = (LinkButton)e.Item.Cells[7].FindControl("del");
                // Deleting is disabled for account ID "1" and for the signed-in administrator's
                // own row, so neither can be removed from this grid. Other rows carry their ID in
                // CommandArgument for adminList_ItemCommand.
                if (ids == "1" || ids == CurrentAdmin.ID.ToString())
                {
                    del.Enabled = false;
                }
                else
                {
                    del.CommandArgument = e.Item.Cells[0].Text;
                    del.Attributes.Add("onclick", "return confirm('您确定要删除这个管理员吗？')");
                }
                HyperLink edit = (HyperLink)e.Item.Cells[7].FindControl("edit");
                edit.NavigateUrl = "../Administrator.aspx?op=1&id=" + e.Item.Cells[0].Text;
                // Row ID 1 can be edited only when the signed-in administrator is ID 1 as well.
                if (ids == "1" && CurrentAdmin.ID != 1)
                {
                    edit.Enabled = false;
                }
            }
        }

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void adminList_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if(e.CommandName == "del")
			{
				// CommandArgument holds cell 0's text set during data binding; Convert.ToInt32
				// throws if it is not numeric.
				Admin adm = new Admin(Convert.ToInt32(e.CommandArgument));
				adm.Delete();
				// Rebinds so the deleted account no longer appears.
				LoadData();
			}
		}
	}
}
