using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// Summary description for UserInfo.
	/// </summary>
	public partial class UserInfo : CalveLiaAdminPage 
	{
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoadControl();
        }
        private void LoadControl()
        {
            // state "1" or a missing or unknown value loads showUserInfo.ascx; "2" loads addresses
            // and "3" loads details.
            string state = Request.QueryString["state"];
            string ctrl = "showUserInfo.ascx";
            switch (state)
			{
				case "1":
					ctrl = "showUserInfo.ascx";
					break;
				case "2" :
					ctrl = "UserSendAdress.ascx";
					break;
				case "3" :
					ctrl = "UserDetailInfo.ascx";
					break;
				default:
					break;
			}
			// Control files are looked up under "Ascx/" relative to this page.
			ctrl="Ascx/" + ctrl;
			Control cur=LoadControl(ctrl);
			Controls.Add(cur);
		}
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{

		}
		#endregion
	}
}
