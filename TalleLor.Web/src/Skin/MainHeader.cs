/*
 * Site header user control. It binds the logo with the configured site name and the sale and
 * recommend goods-center links, all prefixed with domainWeb. It also fills an optional
 * goods-center URL literal and shows or hides the login box by IsShowLogin, which defaults to
 * true.
 */
using System;
using TalleLor.Components;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Configs;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	using Config = TalleLor.Components.Business.Config;
	/// <summary>
	/// MainHeader 的摘要说明。
	/// </summary>
	public class MainHeader : CalveLiaControl
	{	
		protected System.Web.UI.HtmlControls.HtmlImage Logo;
		protected QQList QQList;
		protected System.Web.UI.WebControls.Literal GoodsCenterUrl;
		protected Search Search;
		protected IndexLogin IndexLogin;
		protected System.Web.UI.WebControls.HyperLink SaleLink;
		protected System.Web.UI.WebControls.HyperLink RecommendLink;

		public bool IsShowLogin
		{
			get { return this.isShowLogin; }
			set { this.isShowLogin = value;}
		}

		//添加变量：是否显示登陆栏
		private bool isShowLogin = true;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//
			// 在此处放置用户代码以初始化页面
			//
		
			base.BinderHtmlImage(Logo,domainWeb+Utils.SiteLogo,Logo.Height.ToString(),Logo.Width.ToString(),Config.Current.BasicInfo[BasicConfigNames.SiteName].ToString());
			base.BinderHyperLink(SaleLink,domainWeb + UrlLink.GetGoodsCenterLink("0")) ;
			base.BinderHyperLink(RecommendLink,domainWeb + UrlLink.GetGoodsCenterLink("1")) ;
			

			// A control missing from a skin's markup leaves its field null, so it is skipped.
			if (GoodsCenterUrl != null)
			{
				// Unlike the two links above, this URL gets no domainWeb prefix.
				GoodsCenterUrl.Text = UrlLink.GetGoodsCenterLink(null);
			}

			
			if (!(this.IndexLogin == null))
			{
				// IsShowLogin is read here, so a host must set it before this control loads.
				this.IndexLogin.Visible=this.IsShowLogin;
			}
			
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
