using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 赠送商品促销的结果（AdminSalesPromotionResult.aspx?op=1&amp;spid=）：消费满最低金额时可加价得到的商品，列出、添加、删除。
	/// </summary>
	public class EditSalesPromotionGoods : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected DataGrid ResultList;
		protected HyperLink ChooseGoods;
		protected TextBox GoodsID;
		protected TextBox MinConsumeMoney;
		protected TextBox AppendGoodsMoney;
		protected Button Add;

		private int spid;

		protected void Page_Load(object sender, EventArgs e)
		{
			spid = Utils.GetID(Request.QueryString["spid"]);
			ChooseGoods.NavigateUrl = "../ViewGoods.aspx?spid=" + spid;
			if (!IsPostBack)
				LoadData();
		}

		private void LoadData()
		{
			ResultList.DataKeyField = "ID";
			ResultList.DataSource = new SalesPromotionResult().GetSalesPromotionResultsBySPID(1, spid);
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
			spr.Result = Utils.GetID(GoodsID.Text.Trim());
			spr.MinConsumeMoney = Convert.ToDecimal(Utils.IsNumericForTry(MinConsumeMoney.Text, "0"));
			spr.AppendGoodsMoney = Convert.ToDecimal(Utils.IsNumericForTry(AppendGoodsMoney.Text, "0"));
			spr.Insert();
			LoadData();
		}
	}
}
