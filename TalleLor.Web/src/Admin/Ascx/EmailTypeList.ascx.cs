using System;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 邮件模板列表（AdminEmail.aspx 默认加载）：修改转到 AdminEmail.aspx?op=1&amp;ID=（EditEmailFormat）
	/// </summary>
	public class EmailTypeList : System.Web.UI.UserControl
	{
		protected DataGrid emailList;

		protected void Page_Load(object sender, EventArgs e)
		{
			emailList.DataSource = new EmailFormat().GetAllEmailTypes();
			emailList.DataBind();
		}
	}
}
