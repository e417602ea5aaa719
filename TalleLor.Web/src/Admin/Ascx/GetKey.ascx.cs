namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using TalleLor.Components.Business;

	/// <summary>
	///	返回安全证书
	/// </summary>
	public class GetKey : System.Web.UI.UserControl
	{

		/// <summary>
		/// This has no postback check, so every load of the control, postbacks included, outputs
		/// the encrypted file through GoodsProvider.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            GoodsProvider.OutputEncyrptFile();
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
	}
}
