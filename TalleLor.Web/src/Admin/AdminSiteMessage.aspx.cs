using System;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 站内短信：加载 SendSiteMessage.ascx（ViewGroupMembers 转来 ?op=1&amp;uid=）
	/// </summary>
	public class AdminSiteMessage : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			Controls.Add(LoadControl("Ascx/SendSiteMessage.ascx"));
		}
	}
}
