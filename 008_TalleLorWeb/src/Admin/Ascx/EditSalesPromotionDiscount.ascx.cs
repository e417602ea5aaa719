using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 打折促销的规则（AdminSalesPromotionResult.aspx?op=3&amp;spid=）：消费满最低金额时的折扣（百分数），列出、添加、删除。
	/// </summary>
	public class EditSalesPromotionDiscount : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected DataGrid ResultList;
		protected TextBox Discount;
		protected TextBox MinConsumeMoney;
		protected Button Add;

		private int spid;

		protected void Page_Load(object sender, EventArgs e)
		{
			spid = Utils.GetID(Request.QueryString["spid"]);
			if (!IsPostBack)
				LoadData();
		}

		private void LoadData()
		{
			ResultList.DataKeyField = "ID";
			ResultList.DataSource = new SalesPromotionResult().GetSalesPromotionResultsBySPID(3, spid);
			ResultList.DataBind();
		}

		protected void ResultList_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if (e.CommandName == "del")
				new SalesPromotionResult(Convert.ToInt32(ResultList.DataKeys[e.Item.ItemIndex])).Delete();
			LoadData();
		}

		protected void Add_Click(object sender, EventArgs e)
		{
			SalesPromotionResult spr = new SalesPromotionResult();
			spr.SPID = spid;
			spr.Result = Utils.GetID(Discount.Text.Trim(), 100);
			spr.MinConsumeMoney = Convert.ToDecimal(Utils.IsNumericForTry(MinConsumeMoney.Text, "0"));
			spr.Insert();
			LoadData();
		}
	}
}
