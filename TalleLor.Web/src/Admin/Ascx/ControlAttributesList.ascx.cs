using System;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Control;
using TalleLor.Components.Business.Configs;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	///		ControlAttributesList 的摘要说明。
	/// </summary>
	public class ControlAttributesList :CalveLiaControl
	{
		protected System.Web.UI.WebControls.DataGrid attList;
		private TalleLor.Components.Business.Control.UserControl UC;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			UC = new TalleLor.Components.Business.Control.UserControl(Utils.GetID());
			InitDataSource();

		}

		private void InitDataSource()
		{
			attList.DataSource = UC.GetAttributesTable();
			attList.DataBind();		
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
