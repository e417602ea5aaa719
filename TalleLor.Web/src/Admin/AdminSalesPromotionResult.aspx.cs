/*
 * Picks one of three promotion-editing user controls from the "op" query value and adds it to the
 * page on every load.
 */
namespace TalleLor.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.WebBase;
	public class AdminSalesPromotionResult : CalveLiaAdminPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.SmartNavigation = false;
			LoadControl();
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

		/// <summary>
		/// The values "1", "2" and "3" choose the goods, GC and discount editors. Any other value,
		/// or no "op" at all, keeps the goods editor set at declaration.
		/// </summary>
		private void LoadControl()
		{
			string Op = Request.QueryString["op"];
			string fileName = "EditSalesPromotionGoods.ascx";
			switch(Op)
			{
				case "1" :
					fileName = "EditSalesPromotionGoods.ascx";
					break;
				case "2" :
					fileName = "EditSalesPromotionGC.ascx";
					break;
				case "3" :
					fileName = "EditSalesPromotionDiscount.ascx";
					break;
			}
			fileName = "Ascx/" + fileName;
			// The string argument binds to the inherited TemplateControl.LoadControl, not to this
			// parameterless method.
			System.Web.UI.Control c =  LoadControl(fileName);
			this.Page.Controls.Add(c);
		}
	}
}
