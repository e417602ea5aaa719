using System;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin
{
	public class LeftMenu : TalleLor.Components.WebBase.CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlTableCell version;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(version == null) TalleLor.Components.Utils.Write("");

			version.InnerHtml = "版本：示例商城2008Beta <br>版权所有：<a href='http://www.shop-vendor.example' target='_blank'>示例商城官方</a>";
		}
		
		/// <summary>
		/// These overrides mark this page for the CD-key check and as not the main page.
		/// </summary>
		protected override bool IsCheckCDKeyPage()
		{
			return true;
		}
		
		protected override bool IsMain()
		{
			return false;
		}
	}
}
