/*
 * Admin page declaring a text box with a required-field validator, a file input and an upload
 * button. Its load and click handlers perform no work here, and InitializeComponent attaches no
 * events, so a request does only what CalveLiaAdminPage does.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls; 
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using TalleLor.Components;
namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// ModifyCert 的摘要说明。
	/// </summary>
	public class ModifyCert : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlTable Table;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button UpButton;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion

		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Protected, so the page markup can name it as an event handler.
		/// </summary>
		protected void UpButton_Click(object sender,EventArgs e)
		{
			
		}
	}
}
