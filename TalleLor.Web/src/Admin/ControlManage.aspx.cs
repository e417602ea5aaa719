using System;
using System.Web.UI;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// ControlManage 的摘要说明。
	/// </summary>
	public class ControlManage : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e) {
			LoadOpControl();
		}

		private void LoadOpControl() {

			string ControlName = "Ascx/ControlList.ascx";
			string op = Request.QueryString["op"];
			
			switch (op) {
				case "1":
					ControlName = "Ascx/ControlEdit.ascx";
					break;
				case "2":
					ControlName = "Ascx/ControlEdit.ascx";
					break;
				case "3":
					ControlName = "Ascx/ControlDetail.ascx";
					break;
				case "4":
					ControlName = "Ascx/ControlAttributesList.ascx";
					break;
				default:
					ControlName = "Ascx/ControlList.ascx";
					break;
			}

			Control ctLine = this.Page.LoadControl(ControlName);
			
			this.Controls.Add(ctLine);
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
