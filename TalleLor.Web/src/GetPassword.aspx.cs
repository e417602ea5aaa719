using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;

namespace TalleLor.Web
{
	public class GetPassword : CalveLiaWebPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The skin control is added on every request, including postbacks, so its events can
			// be raised on the recreated control.
			this.LoadControl();
		}

		/// <summary>
		/// 加载控件
		/// </summary>
		private void LoadControl()
		{
			// Unlike ArticleShow, this page clears its own controls but not the response buffer.
			// The skinned GetPassword.ascx then becomes the page content.
			this.Controls.Clear();
			System.Web.UI.Control con=Utils.GetSkinControl(this,"GetPassword.ascx");
			this.Controls.Add(con);
		}

		/// <summary>
		/// 控件事件
		/// </summary>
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
