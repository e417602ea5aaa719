/*
 * Renders a quick-search box with a category list and registers a QuickSearch script that sends
 * the chosen category and keyword to SearchList.aspx as gc and key. Page_Load binds the
 * categories, restores gc and key from the query string so the box shows the current search, then
 * registers the script.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Skin
{
	/// <summary>
	///		Search 的摘要说明。
	/// </summary>
	public class Search : TalleLor.Components.WebBase.CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlInputText keyword;
		protected System.Web.UI.WebControls.DropDownList GoodsClass;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Categories must be bound before gc is applied, because SelectedValue needs a
			// matching item; a gc value that is not in the list makes the list control throw.
			InitData();
			if(Request.QueryString["gc"] != null)
			{
				GoodsClass.SelectedValue = Request.QueryString["gc"];
			}
			if(Request.QueryString["key"] != null)
			{
				keyword.Value = Request.QueryString["key"];
			}
			InitSearch();
		}

		private void InitSearch()
		{
			// The key stops the script from being registered twice when more than one copy sits on
			// a page, so only the first copy's ClientIDs end up in it.
			if(!this.Page.IsStartupScriptRegistered("QuickSearch"))
			{
				System.Text.StringBuilder sbScript = new System.Text.StringBuilder();
				sbScript.Append("<script >");
				sbScript.Append("function QuickSearch(){");
				// ClientID is used because the rendered element IDs carry the naming-container
				// prefix, not the server IDs.
				sbScript.Append("var key = document.getElementById('" + keyword.ClientID + "');");
				sbScript.Append("var o = document.getElementById('" + GoodsClass.ClientID + "');");
				sbScript.Append("window.location = 'SearchList.aspx?gc='+o.options[o.selectedIndex].value+'&key='+key.value;}");
				sbScript.Append("</script>");

				string mScript = sbScript.ToString();
				this.Page.RegisterStartupScript("QuickSearch",mScript);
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

		#region 初始化绑定数据
		private void InitData()
		{
			Category.DropDownListBind(GoodsClass);
		}
		#endregion
	}
}
