/*
 * Advanced goods search control: it fills the page title, the date and the category list, then
 * registers client script for a popup calendar and for the search functions. The category dropdown
 * is bound once, but the gc query value reselects it on every request. InitSearch publishes the
 * dropdown's client ID so the client script can find it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
	/// <summary>
	///		SeniorSearch 的摘要说明。
	/// </summary>
	public class SeniorSearch : CalveLiaControl
	{
		protected Literal HeaderTitle;
		protected Literal HeaderKeyWords;
		protected Literal HeaderDescription;
		protected HtmlForm form;
		protected MainHeader MainHeader;
		protected LeftAtSaleGoods LeftAtSaleGoods;
		protected DropDownList ClassName;
		protected GoodsExtendSearch GoodsExtendSearch1;
		protected MainFooter MainFooter;
		protected Literal HeaderBulletinDate;

		#region Load Data
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 绑定模板数据
			BinderLiteral(HeaderTitle,Language.SeniorSearchGoods_PageTitle);

			// The "d" format gives the short date pattern of the current culture.
			BinderLiteral(HeaderBulletinDate,DateTime.Now.ToString("d"));

			if(!IsPostBack)
			{
				Category.DropDownListBind(ClassName);	// 绑定商品类型
			}
			if(Request.QueryString["gc"] != null)
			{
				// This runs on postbacks too, overriding the user's choice, and a gc value that is
				// not in the list makes the SelectedValue setter throw.
				ClassName.SelectedValue = Request.QueryString["gc"];
			}
			// 初始化日历和搜索函数
			InitCalendar();
			InitSearch();
		}

		#endregion

		/// <summary>
		/// 初始化搜索函数，注册开关
		/// </summary>
		private void InitSearch()
		{
			StringBuilder ConStr = new StringBuilder();
			ConStr.Append("<script>var con = new Array();");
			// Maps the server ID to the rendered client ID, because the two differ when the
			// control is nested.
			ConStr.Append("con['"+ClassName.ID+"'] = '"+ClassName.ClientID+"';");
			ConStr.Append("</script>");
			Page.RegisterStartupScript("con",ConStr.ToString());
			// The shared search functions are registered only once per page, even if several
			// controls run this.
			if(!Page.IsStartupScriptRegistered("search"))
			{
				Hashtable ht = Source.GetJsForHashTable();
				ConStr = new StringBuilder();
				ConStr.Append("<script>" + ht[JSFunction.JSON2a] + ht[JSFunction.JSONExtend] + "</script>");
				Page.RegisterStartupScript("search",ConStr.ToString());
			}
		}

		#region init Calendar
		/// <summary>
		/// 初始化日期搜索函数
		/// </summary>
		private void InitCalendar()
		{    
			StringBuilder sb = new StringBuilder();
			sb.Append("<script >");
			sb.Append("var oCalendarChs= new PopupCalendar('oCalendarChs');");
			sb.Append("oCalendarChs.weekDaySting=new Array('日','一','二','三','四','五','六');");
			sb.Append("oCalendarChs.monthSting=new Array('一月','二月','三月','四月','五月','六月','七月','八月','九月','十月','十一月','十二月');");
			sb.Append("oCalendarChs.oBtnTodayTitle='今天';");
			sb.Append("oCalendarChs.oBtnCancelTitle='取消';");
			sb.Append("oCalendarChs.Init();");
			sb.Append("</script>");
			string Str = sb.ToString(); 
			// As a client script block it is rendered near the top of the form, so oCalendarChs
			// exists before later markup calls it.
			this.Page.RegisterClientScriptBlock("Setfirstfocus" , Str);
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
