namespace TalleLor.Web.Admin
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components.WebBase;

	/// <summary>
	///		AdminGiftCertificate 的摘要说明。
	/// </summary>
	public class AdminGiftCertificate : CalveLiaAdminPage
	{

		#region 载入页面
		/// <summary>
		/// 加载页面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, EventArgs e)
		{
			Page.SmartNavigation = false;
			LoadControl();
		}

		/// <summary>
		/// 加载页面或者操作界面
		/// </summary>
		private void LoadControl()
		{
			string action = Request.QueryString["op"];
			string ctl = "GiftCertificateList.ascx";
			switch(action)
			{
				// 添加礼券类型
				case "1":
					ctl = "AddGiftCertificate.ascx";
					break;
				// 发放礼券给用户
				case "2":
					ctl = "SendGiftCertificate.ascx";
					break;
			}
			ctl = "Ascx/" + ctl;
			Control c = LoadControl(ctl);
			Controls.Add(c);
		}

		#endregion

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
