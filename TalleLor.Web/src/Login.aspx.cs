/*
 * Login page that turns off SmartNavigation. On every request, postbacks included, it replaces its
 * controls with the skin's Login.ascx, so that control's events can fire.
 */
using System;
using System.Web.UI;
using TalleLor.Components.WebBase;

namespace TalleLor.Web
{
	public class Login : CalveLiaWebPage
	{

		protected void Page_Load(object sender, System.EventArgs e)
		{
			Page.SmartNavigation=false;
			LoadControl();
		}

		private void LoadControl()
		{
			this.Controls.Clear();
			Control control = TalleLor.Components.Utils.GetSkinControl(this,"Login.ascx");
			this.Controls.Add(control);
		}
	
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
	}
}
