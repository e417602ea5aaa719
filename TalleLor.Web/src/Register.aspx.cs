using System;
using System.Web.UI;
using TalleLor.Components;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	/// <summary>
	/// 会员注册：载入皮肤中的 Register.ascx
	/// </summary>
	public class Register : CalveLiaWebPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.Controls.Clear();
			Control control = Utils.GetSkinControl(this, "Register.ascx");
			this.Controls.Add(control);
		}
	}
}
