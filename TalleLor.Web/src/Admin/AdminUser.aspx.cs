/*
 * Admin page that requires the UserManage authority. On every request, postbacks included, it adds
 * Ascx/ViewGroupMembers.ascx to its controls, so that control is rebuilt each time and can handle
 * its own postback events.
 */
using System;

namespace TalleLor.Web.Admin
{
	public class AdminUser : TalleLor.Components.WebBase.CalveLiaAdminPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			SmartNavigation = false;
			InitControl();
		}

		private void InitControl()
		{
			string filename = "ViewGroupMembers.ascx";

			filename = "Ascx/" + filename;

			System.Web.UI.Control control = LoadControl(filename);
			Controls.Add(control);
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);

			IsHaveAuth();
		}
		
		private void InitializeComponent()
		{    
		}

		private void IsHaveAuth()
		{
			CheckAuth(TalleLor.Components.Business.AuthorityName.UserManage);
		}
	}
}
