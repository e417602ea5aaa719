using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 一种促销的结果（AdminSalesPromotionResult.aspx?op=&amp;spid=）：列出、添加、删除；各控件给出类型和所填的结果。
	/// </summary>
	public abstract class EditSalesPromotionResult : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected DataGrid ResultList;
		protected TextBox MinConsumeMoney;
		protected Button Add;

		protected int spid;

		/// <summary>
		/// 促销类型：1 赠送商品，2 赠送礼券，3 打折
		/// </summary>
		protected abstract int Type { get; }

		/// <summary>
		/// 把所填的结果写入新记录
		/// </summary>
		protected abstract void Fill(SalesPromotionResult spr);

		protected void Page_Load(object sender, EventArgs e)
		{
			spid = Utils.GetID(Request.QueryString["spid"]);
			if (!IsPostBack)
				LoadData();
		}

		private void LoadData()
		{
			ResultList.DataKeyField = Type == 2 ? "sprid" : "ID";
			ResultList.DataSource = new SalesPromotionResult().GetSalesPromotionResultsBySPID(Type, spid);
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
			spr.MinConsumeMoney = Convert.ToDecimal(Utils.IsNumericForTry(MinConsumeMoney.Text, "0"));
			Fill(spr);
			spr.Insert();
			LoadData();
		}
	}
}
