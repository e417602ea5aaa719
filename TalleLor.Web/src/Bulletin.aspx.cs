using System;
using System.Web.UI;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	/// <summary>
	/// 公告（UrlLink.GetBulletinLink）：载入皮肤 BulletinItem.ascx
	/// </summary>
	public class ShowBulletin : CalveLiaWebPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			this.Controls.Clear();
			this.Controls.Add(Utils.GetSkinControl(this, "BulletinItem.ascx"));
		}
	}
}
