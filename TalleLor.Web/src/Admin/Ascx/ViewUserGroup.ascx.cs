using System;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 会员组列表（UserGroup.aspx 默认加载）：修改、删除转到 UserGroup.aspx?op=1（AddUserGroup）
	/// </summary>
	public class ViewUserGroup : CalveLiaControl
	{
		protected DataGrid groupList;

		protected void Page_Load(object sender, EventArgs e)
		{
			groupList.DataSource = new TalleLor.Components.Business.UserGroup().GetAllUserGroupsInfo();
			groupList.DataBind();
		}
	}
}
