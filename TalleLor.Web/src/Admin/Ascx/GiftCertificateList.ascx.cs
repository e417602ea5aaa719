/*
 * Lists every gift certificate in an admin grid, labels each row available or expired by its end
 * date, and wires per-row edit links and delete buttons. LoadData runs on every load and again
 * after a delete, and the row events read fixed cell positions, with the certificate ID in cell 0.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	///		GiftCertificateList 的摘要说明。
	/// </summary>
	public class GiftCertificateList : TalleLor.Components.WebBase.CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.DataGrid GCList;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			LoadData();
		}

		#region 数据装载
		private void LoadData()
		{
			GiftCertificate gc = new GiftCertificate();
			DataTable dt = gc.GetGiftCertificates();
			// A null result becomes an empty table, so the grid still binds and shows no rows.
			if(dt==null)
			{
				dt = new DataTable();
			}
			GCList.DataSource = dt;
			GCList.DataBind();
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
			this.GCList.ItemCommand += new DataGridCommandEventHandler(this.GCList_ItemCommand);
			this.GCList.ItemDataBound += new DataGridItemEventHandler(this.GCList_ItemDataBound);
		}
		#endregion

		private void GCList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				// Cell 6 must hold a parseable date. A date after now shows as available; any
				// other date shows as expired.
				if(Convert.ToDateTime(e.Item.Cells[6].Text)>DateTime.Now)
				{
					e.Item.Cells[7].Text = "可用";
				}
				else
				{
					e.Item.Cells[7].Text = "过期";
				}
				LinkButton lbtn = (LinkButton)e.Item.Cells[8].FindControl("del");
				// The certificate ID from cell 0 becomes the command argument that
				// GCList_ItemCommand converts back to an int.
				lbtn.CommandArgument = e.Item.Cells[0].Text;
				lbtn.Attributes.Add("onclick","return confirm('您确定要删除此礼券吗？')");
				HyperLink hlk = (HyperLink)e.Item.Cells[8].FindControl("edit");
				hlk.NavigateUrl = "../AdminGiftCertificate.aspx?op=1&gcid="+e.Item.Cells[0].Text;
			}
		}

		private void GCList_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if(e.CommandName=="del")
			{
				GiftCertificate gc = new GiftCertificate(Convert.ToInt32(e.CommandArgument));
				gc.Delete();
				// Rebinding here removes the deleted row in the same response.
				LoadData();
			}
		}
	}
}
