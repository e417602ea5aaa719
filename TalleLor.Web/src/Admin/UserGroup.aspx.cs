using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;//AuthorityName 

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// UserGroup 的摘要说明
	/// </summary>
	public class UserGroup : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			CheckAuth(AuthorityName.System);
			this.SmartNavigation = false;
			InitControl();
		}

		private void InitControl()
		{
			string op = Request.QueryString["op"];
			string AscxFileName = "ViewUserGroup.ascx";
			switch(op)
			{
				case "1":
					AscxFileName = "AddUserGroup.ascx";
					break;
			}
			AscxFileName = "Ascx/" + AscxFileName;
			Control UserGroupAdmin = LoadControl(AscxFileName);
			this.Controls.Add(UserGroupAdmin);
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
}
}
