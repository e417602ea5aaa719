using System;
using System.Web.UI;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	/// <summary>
	/// 公告列表（UrlLink.GetBulletinListLink）：载入皮肤 BulletinList.ascx
	/// </summary>
	public class BulletinList : CalveLiaWebPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			this.Controls.Clear();
			this.Controls.Add(Utils.GetSkinControl(this, "BulletinList.ascx"));
		}
	}
}
