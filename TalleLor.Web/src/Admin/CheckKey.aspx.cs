namespace TalleLor.Web.Admin
{
	/// <summary>
	/// CD-Key 激活页（载入 Ascx/ActiveCDKey.ascx）：后台各页在授权不合法时转到此页，故本页不再验证CD。
	/// </summary>
	public class CheckKey : TalleLor.Components.WebBase.CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected TalleLor.Web.Admin.Ascx.ActiveCDKey ActiveCDKey1;

		protected override bool IsCheckCDKeyPage()
		{
			return true;
		}
	}
}
