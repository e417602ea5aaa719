using System;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// 管理员：op=1 加载 AddAdministrator.ascx（添加、修改），否则 AdministratorList.ascx
	/// </summary>
	public class Administrator : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			Controls.Add(LoadControl(Request.QueryString["op"] == "1" ? "Ascx/AddAdministrator.ascx" : "Ascx/AdministratorList.ascx"));
		}
	}
}
