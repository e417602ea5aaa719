/*
 * Code-behind of the admin top menu frame. With op=13, Page_Load stores the menu location from lo
 * in a cookie and echoes it back; with sc it writes a script snippet. On every request it restores
 * the saved location through a client initLocation call and points the shop link at the configured
 * home address. It also registers the category menu script and wires the logout button, whose
 * click clears the admin cookie and reloads the parent frame.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.Business;
using Cookie = TalleLor.Components.Utility.Cookie;

namespace TalleLor.Web.Admin
{
	using Config = TalleLor.Components.Business.Config;
	/// <summary>
	/// TopMenu 的摘要说明。
	/// </summary>
	public class TopMenu : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.HyperLink ShopIndex;
		protected System.Web.UI.WebControls.LinkButton LoginOut;

		private void throwEx()
		{
			throw new Exception("数据库链接失败");
		}
		/// <summary>
		/// Script text written for sc requests: setState resets the browser status text and the
		/// parent frame title whenever they differ, and reschedules itself every millisecond with
		/// setTimeout.
		/// </summary>
		private string s="function setState(){\r\n\t\t\tvar stat = \"欢迎使用极速网店系统！如果您在使用过程中遇到问题，请加123456789\";\r\n\t\t\tif(window.status != stat)window.status = stat;\r\n\t\t\tvar tit = \"极速网店系统－中国最具营销价值的网上购物系统\";\r\n\t\t\tif(window.parent.document.title != tit)window.parent.document.title = tit;\r\n\t\t\tsetTimeout(\"setState()\",\"1\");}\r\n\t\t\tsetTimeout(\"setState()\",\"1\")";
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.QueryString["op"] == "13")
			{
				string location = Request.QueryString["lo"]; 
				// A missing lo parameter is stored as an empty string, which the check below
				// treats as no saved location.
				if (location == null) location = "";
				Cookie.SetCookie("CuMLocation", location);

				Utils.Write(HttpUtility.HtmlEncode(location));
			}
           
			string oldLocation = Cookie.GetCookie("CuMLocation");
			//如果上一次访问记录了用户的位置，则进行相应的调整
			if(oldLocation != null && oldLocation != "") 
			{
				// The cookie value is JavaScript-encoded before it goes inside the quoted
				// initLocation argument.
				RegisterClientScriptBlock("sd1", "<script language=JavaScript>initLocation(\"" + HttpUtility.JavaScriptStringEncode(oldLocation) + "\");</script>");
			}

			if(Request.QueryString["sc"] != null)
			{
				// Requests with no referrer get extra variable assignments written before the
				// setState script.
				if(Request.UrlReferrer == null)
				{
				 	Utils.Write("var state = 1;var mec = 5;goodsTop = 10;");
				}
				Utils.Write(s);
			}
			
			this.Page.SmartNavigation = false;
			
			Category ca = new Category();
			Config TalleLorConfig = new Config();
			ShopIndex.NavigateUrl = TalleLorConfig.BasicInfo[Components.Business.Configs.BasicConfigNames.HomeAddress].ToString();
			ShopIndex.Target = "_blank";
			
            this.Page.RegisterStartupScript("menus",ca.GetListForScript());
			
			// The client LoginOut function can cancel the postback by returning false.
			LoginOut.Attributes.Add("onclick","if(!LoginOut()){return false;};");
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
		     this.LoginOut.Click += new System.EventHandler(this.LoginOut_Click);
		}
		#endregion

		private void LoginOut_Click(object sender, System.EventArgs e)
		{
			TalleLor.Components.Business.Admin.ClearCookie();
			// Points the parent frame at the admin folder root once the cookie is cleared.
			Response.Write("<script>parent.location = './';</script>");
		}
	}
}
