using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TalleLor.Model;
using TalleLor.BLL;
namespace TalleLor.Web.Component
{
	/// <summary>
	/// AdminPage 的摘要说明
	/// </summary>
	public class AdminPage:BasePage
	{
		protected override void OnInit(EventArgs e)
		{
			// Runs before the base OnInit, so the manager check comes ahead of all later page
			// stages.
			Check();
			base.OnInit(e);
		}
		
		private void Check()
		{
			ManagerInfo loginInfo = Manager.GetLoginInfo();
			// A Mid of 0 means no manager is logged in.
			if (loginInfo.Mid == 0)
			{
                Response.Redirect("~/Admin/login.aspx");
			}
		}
	}
}
