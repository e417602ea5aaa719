/*
 * Shows the sales promotions in an admin DataGrid and lets the admin delete one or switch it on
 * and off. LoadData runs on every request, including postbacks, and binds the promotions, or an
 * empty table when none come back. SPList_ItemDataBound rewrites each row: it marks site-wide
 * promotions, turns the enabled flag into a state image and names the promotion type. It also
 * points the row's action links at the result and edit pages and stores the first-cell ID as the
 * command argument. SPList_ItemCommand reads that ID back, applies the command and reloads the
 * grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;
namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	///SalesPromotionList 的摘要说明。
	/// </summary>
	public class SalesPromotionList : CalveLiaControl
	{
		protected System.Web.UI.WebControls.DataGrid SPList;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoadData();			
		}
		private void LoadData()
		{
            SalesPromotion sp=new SalesPromotion();
			DataTable dt=sp.GetSalesPromotions();
			// A null result is replaced with an empty table so DataBind still works.
			if(dt==null)
			{
				dt=new DataTable();
			}
			SPList.DataSource=dt;
			SPList.DataBind(); 
            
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
            this.SPList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.SPList_ItemCommand);
			this.SPList.ItemDataBound+=new DataGridItemEventHandler(SPList_ItemDataBound);
		}
		#endregion

		private void SPList_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				DataRowView dv=(DataRowView) e.Item.DataItem;
				if(Convert.ToBoolean(dv["IsAllGoods"])) e.Item.Cells[1].Text+=" (<font color = red>应用于整站</font>)";
				// The sixth cell's first control is the state button. Its text arrives as the
				// bound true/false value and is read here before being replaced by the image
				// markup.
				LinkButton lb=(LinkButton) e.Item.Cells[5].Controls[0];
				if(Convert.ToBoolean(lb.Text))lb.ToolTip="已开启";
				else lb.ToolTip="已关闭";
				lb.Text=Utils.ImgState(Convert.ToBoolean(lb.Text));
				// The first cell holds the promotion ID, which SPList_ItemCommand parses back from
				// CommandArgument.
				lb.CommandArgument=e.Item.Cells[0].Text;
				TableCell tc=e.Item.Cells[2];
				HyperLink hLink=(HyperLink)e.Item.FindControl("add");
				// The third cell holds the type code: 1 is gift goods, 2 is gift coupons and 3 is
				// a discount. Each code sets the label and the op value of the result-page link;
				// any other code leaves the cell and the add link unchanged.
				switch(tc.Text)
				{
					case "1":
						tc.Text="赠送商品";
						hLink.Text="添加赠送礼品";
						hLink.NavigateUrl="../AdminSalesPromotionResult.aspx?op=1&spid="+e.Item.Cells[0].Text;
						break;
					case "2":
						tc.Text="赠送礼券";
						hLink.Text="添加赠送礼券";
						hLink.NavigateUrl="../AdminSalesPromotionResult.aspx?op=2&spid="+e.Item.Cells[0].Text;
						break;
					case "3":
						tc.Text="打折优惠";
						hLink.Text="设置打折规则";
						hLink.NavigateUrl="../AdminSalesPromotionResult.aspx?op=3&spid="+e.Item.Cells[0].Text;
						break;
				}
				hLink=(HyperLink)e.Item.FindControl("edit");
				hLink.NavigateUrl="../AdminSalesPromotion.aspx?op=1&spid="+e.Item.Cells[0].Text;
				LinkButton delBn=(LinkButton)e.Item.FindControl("del");
				delBn.CommandArgument=e.Item.Cells[0].Text;
				delBn.Attributes.Add("onclick","return confirm('您确定要删除此优惠策略吗？')");
			}
		}

		private void SPList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			SalesPromotion sp=new SalesPromotion(Convert.ToInt32(e.CommandArgument));
			switch(e.CommandName)
			{	
				case "del":
					sp.Delete();
					break;
				case "Enanled":
					// Enabled is flipped in memory first; it is saved only when the site-wide
					// check below passes.
					sp.Enabled=!sp.Enabled;
                    int isSPRule=0;
                    // Only enabling a site-wide promotion is checked. A nonzero id from
                    // GetEnabledSPId blocks the save and shows the message instead, so disabling,
                    // or toggling a promotion that is not site-wide, always saves.
                    if(sp.Enabled&&sp.IsAllGoods)isSPRule = sp.GetEnabledSPId();
					if(isSPRule!=0)
						MessageBox.Show(this.Page,"同时只能有一个用于整站的优惠策略启用，如果要设置此优惠策略为启用，请关闭其他用于整站的优惠策略！");
					else
						sp.Update();
					break;
			}
			// Rebinding shows the stored state, so a blocked toggle appears unchanged.
			LoadData();
		}
	}
}
