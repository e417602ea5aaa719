using System;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 赠送礼券促销的结果（AdminSalesPromotionResult.aspx?op=2&amp;spid=）：消费满最低金额时赠送的礼券，列出、添加、删除。
	/// </summary>
	public class EditSalesPromotionGC : EditSalesPromotionResult
	{
		protected DropDownList GCID;

		protected override int Type { get { return 2; } }

		protected override void OnLoad(EventArgs e)
		{
			if (!IsPostBack)
			{
				GCID.DataTextField = "GCName";
				GCID.DataValueField = "GCID";
				GCID.DataSource = new GiftCertificate().GetGiftCertificates();
				GCID.DataBind();
			}
			base.OnLoad(e);
		}

		protected override void Fill(SalesPromotionResult spr)
		{
			spr.Result = Utils.GetID(GCID.SelectedValue);
		}
	}
}
