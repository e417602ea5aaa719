using System;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 会员的收货地址（UserInfo.aspx?state=2&amp;UserID=）
	/// </summary>
	public class UserSendAdress : CalveLiaControl
	{
		protected DataGrid consigneeList;

		protected void Page_Load(object sender, EventArgs e)
		{
			consigneeList.DataSource = new TalleLor.Components.Business.Consignee().GetConsigneeForDataView(Convert.ToInt32(Request.QueryString["UserID"]));
			consigneeList.DataBind();
		}
	}
}
