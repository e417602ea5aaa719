/*
 * Declares the fields of an editing form: a type drop-down, text boxes for name, image URL, link
 * URL and title, two radio buttons, a submit button and an HTML editor. It runs no logic of its
 * own, because Page_Load is empty and InitializeComponent wires no handlers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
namespace TalleLor.Web.Admin.Ascx
{
	public class AdminVertisementEdit : CalveLiaControl
	{
		protected System.Web.UI.WebControls.DropDownList adType;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.TextBox imgUrl;
		protected System.Web.UI.WebControls.TextBox linkUrl;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.RadioButton show;
		protected System.Web.UI.WebControls.RadioButton show1;
		protected System.Web.UI.WebControls.Button submit;
		protected TalleLor.Controls.HtmlEditor HtmlEditor1;

		private void Page_Load(object sender, System.EventArgs e)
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
		}
		#endregion
	}
}
