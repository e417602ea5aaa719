using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 打折促销的规则（AdminSalesPromotionResult.aspx?op=3&amp;spid=）：消费满最低金额时的折扣（百分数），列出、添加、删除。
	/// </summary>
	public class EditSalesPromotionDiscount : EditSalesPromotionResult
	{
		protected TextBox Discount;

		protected override int Type { get { return 3; } }

		protected override void Fill(SalesPromotionResult spr)
		{
			spr.Result = Utils.GetID(Discount.Text.Trim(), 100);
		}
	}
}
