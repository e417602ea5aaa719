using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 赠送商品促销的结果（AdminSalesPromotionResult.aspx?op=1&amp;spid=）：消费满最低金额时可加价得到的商品，列出、添加、删除。
	/// </summary>
	public class EditSalesPromotionGoods : EditSalesPromotionResult
	{
		protected HyperLink ChooseGoods;
		protected TextBox GoodsID;
		protected TextBox AppendGoodsMoney;

		protected override int Type { get { return 1; } }

		protected override void OnLoad(EventArgs e)
		{
			ChooseGoods.NavigateUrl = "../ViewGoods.aspx?spid=" + Utils.GetID(Request.QueryString["spid"]);
			base.OnLoad(e);
		}

		protected override void Fill(SalesPromotionResult spr)
		{
			spr.Result = Utils.GetID(GoodsID.Text.Trim());
			spr.AppendGoodsMoney = Convert.ToDecimal(Utils.IsNumericForTry(AppendGoodsMoney.Text, "0"));
		}
	}
}
