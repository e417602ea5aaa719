/*
 * Picks one user control from the op query value and adds it to form1 on every load, postbacks
 * included. With op=1 it loads Ascx/AddSalesPromotion.ascx. Any other value, or none, loads
 * Ascx/SalesPromotionList.ascx.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// SalesPromotion 的摘要说明。
	/// </summary>
	public class AdminSalesPromotion : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			Page.SmartNavigation = false;
			LoadControl();
		}

		private void LoadControl()
		{
			string op = Request.QueryString["op"];

			string AscxFileName = "SalesPromotionList.ascx";
			switch(op)
			{
				case "1":
					AscxFileName = "AddSalesPromotion.ascx";
					break;
			}
			
			AscxFileName = "Ascx/" + AscxFileName;
			
			// This call takes a string, so it resolves to the inherited LoadControl(string), not
			// the parameterless method above, and does not recurse.
			System.Web.UI.Control Control = LoadControl(AscxFileName);
			form1.Controls.Add(Control);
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
