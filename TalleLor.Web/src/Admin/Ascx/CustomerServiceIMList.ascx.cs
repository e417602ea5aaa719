/*
 * User control listing customer-service IM accounts in a DataGrid, with toggle-visibility, edit
 * and delete actions. InitData binds the list on every load, using the inherited dt field and an
 * empty table when GetAllIM returns null. ItemDataBound turns each row's raw codes into labels,
 * status images and buttons. ItemCommand loads the IM chosen by the row's command argument,
 * changes it, and rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using TalleLor.Controls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// CustomerServiceIMList 的摘要说明。
	/// </summary>
	public class CustomerServiceIMList : TalleLor.Components.WebBase.CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid IMList;

		/// <summary>
		/// Rebinding on every load, postbacks included, runs before ItemCommand, which then binds
		/// again.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			InitData();
		}

		private void InitData()
		{
			IM im = new IM();
			dt = im.GetAllIM();
			if (dt == null)
			{
				// An empty table lets DataBind run without a data source error.
				dt = new DataTable();
			}
			this.IMList.DataSource = dt;
			this.IMList.DataBind();
		}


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
			this.IMList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.IMList_ItemCommand);
			this.IMList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.IMList_ItemDataBound);

		}
		#endregion
		/// <summary>
		/// 在数据绑定过程中发生
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IMList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) 
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) 
			{
				LinkButton IsShow;
               
				// Cell 6's first control is a LinkButton whose text is the bound boolean. It is
				// read before its text is replaced with the image.
				IsShow = ((LinkButton)e.Item.Cells[6].Controls[0]);
				if (Convert.ToBoolean(IsShow.Text)) 
				{
					IsShow.ToolTip = "已开启";
				}
				else 
				{
					IsShow.ToolTip = "已关闭";
				}
				// Utils.ImgState gives the display for the state. The row ID from cell 0 becomes
				// the command argument used by ItemCommand.
				IsShow.Text = Utils.ImgState(Convert.ToBoolean(IsShow.Text));
				IsShow.CommandArgument = e.Item.Cells[0].Text;
				HyperLink edit = ((HyperLink)e.Item.FindControl("edit"));
				// The edit link opens the IM page one folder up with op=1 and the row ID.
				edit.NavigateUrl = "../AdminCustomerServiceIM.aspx?op=1&id=" + e.Item.Cells[0].Text;
				LinkButton del = ((LinkButton)e.Item.FindControl("del"));
				del.CommandArgument = e.Item.Cells[0].Text;
				del.Attributes.Add("onclick", "return confirm('您确定要删除吗？')");
				TableCell cell1 = e.Item.Cells[1];
				TableCell cell2 = e.Item.Cells[5];
				// Cell 1 holds the type code (1, 2 or 3) and cell 5 the style number. A code or
				// style with no case keeps its raw text.
				switch (cell1.Text)
				{
					case "1"://QQ
						cell1.Text = "QQ";
						switch(cell2.Text) 
						{
							case "1":
								cell2.Text = "<IMG src='./Images/qqimages/1_online.gif' border='0'>"; 
								break;
							case "2":
								cell2.Text = "<IMG src='./Images/qqimages/2_online.gif' border='0'>"; 
								break;
							case "3":
								cell2.Text = "<IMG src='./Images/qqimages/3_online.gif' border='0'>"; 
								break;
							case "4":
								cell2.Text = "<IMG src='./Images/qqimages/4_online.gif' border='0'>"; 
								break;
							case "5":
								cell2.Text = "<IMG src='./Images/qqimages/5_online.gif' border='0'>"; 
								break;
							case "6":
								cell2.Text = "<IMG src='./Images/qqimages/6_online.gif' border='0'>"; 
								break;
							case "7":
								cell2.Text = "<IMG src='./Images/qqimages/7_online.gif' border='0'>"; 
								break;
							case "8":
								cell2.Text = "<IMG src='./Images/qqimages/8_online.gif' border='0'>"; 
								break;
							case "9":
								cell2.Text = "<IMG src='./Images/qqimages/9_online.gif' border='0'>"; 
								break;
							case "10":
								cell2.Text = "<IMG src='./Images/qqimages/10_online.gif' border='0'>"; 
								break;
							case "11":
								cell2.Text = "<IMG src='./Images/qqimages/11_online.gif' border='0'>"; 
								break;
							case "12":
								cell2.Text = "<IMG src='./Images/qqimages/12_online.gif' border='0'>"; 
								break;
							case "13":
								cell2.Text = "<IMG src='./Images/qqimages/13_online.gif' border='0'>"; 
								break;
						}
						break;
					case "2"://淘宝旺旺
						
						cell1.Text = "淘宝旺旺";
						switch(cell2.Text) 
						{
							case "1":
								cell2.Text = "<IMG src='./Images/qqimages/online1.gif' border='0'>"; 
								break;
							case "2":
								cell2.Text = "<IMG src='./Images/qqimages/online2.gif' border='0'>"; 
								break;
						}
						
						break;
					case "3":
						cell1.Text = "雅虎通";
						cell2.Text = "<IMG src='./Images/qqimages/yahooonline.gif' border='0'>";
						break;
				}
			}
		}

		/// <summary>
		/// 重绑数据源
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void IMList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) 
		{
			// The command argument was set to the cell 0 ID during binding, for both the del and
			// Show buttons.
			IM im = new IM(Convert.ToInt32(e.CommandArgument));
			switch (e.CommandName) 
			{
				case "del":
					im.Delete();
					break;
				case "Show":
					// Show flips the visibility flag and saves it.
					im.IsShow = !im.IsShow;
					im.Update();
					break;
			}
			// The grid is rebound so it shows the delete or the new state.
			this.InitData();
		}
	}
}
