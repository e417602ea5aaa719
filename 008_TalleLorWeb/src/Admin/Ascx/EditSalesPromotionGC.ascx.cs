using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 赠送礼券促销的结果（AdminSalesPromotionResult.aspx?op=2&amp;spid=）：消费满最低金额时赠送的礼券，列出、添加、删除。
	/// </summary>
	public class EditSalesPromotionGC : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected DataGrid ResultList;
		protected DropDownList GCID;
		protected TextBox MinConsumeMoney;
		protected Button Add;

		private int spid;

		protected void Page_Load(object sender, EventArgs e)
		{
			spid = Utils.GetID(Request.QueryString["spid"]);
			if (!IsPostBack)
			{
				GCID.DataTextField = "GCName";
				GCID.DataValueField = "GCID";
				GCID.DataSource = new GiftCertificate().GetGiftCertificates();
				GCID.DataBind();
				LoadData();
			}
		}

		private void LoadData()
		{
			ResultList.DataKeyField = "sprid";
			ResultList.DataSource = new SalesPromotionResult().GetSalesPromotionResultsBySPID(2, spid);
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
			spr.Result = Utils.GetID(GCID.SelectedValue);
			spr.MinConsumeMoney = Convert.ToDecimal(Utils.IsNumericForTry(MinConsumeMoney.Text, "0"));
			spr.Insert();
			LoadData();
		}
	}
}
