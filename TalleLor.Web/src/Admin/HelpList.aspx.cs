/*
 * Admin list of help articles with keyword search, paging, edit links and delete. OnInit checks
 * the help-management authority before any data work. Each load then binds either the search
 * results for the typed keywords or the full list, storing the table in Dt so the pager built in
 * li_ItemCreated can count records. The page number and keyword travel in the edit link and come
 * back through the query string to restore the view.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components.Business;
using TalleLor.Components;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// HelpList 的摘要说明。
	/// </summary>
	public class HelpList : TalleLor.Components.WebBase.CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlInputText Keywords;
		protected System.Web.UI.HtmlControls.HtmlInputButton Search;
		protected System.Web.UI.WebControls.RequiredFieldValidator RKeywords;
		protected System.Web.UI.WebControls.DataGrid li;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitDataSource();
		}
		private void InitDataSource()
		{
			if(Keywords.Value!="")
			{
				LoadSearch();
			}
			else
			{
				LoadData();
			}
		}
		private void LoadSearch()
		{
			Help h=new Help();
			h.Key=Keywords.Value;
			Dt=h.GetHelps();
			BindData(Dt);
		}
		private void LoadData()
		{
			Help h=new Help();
			if(!IsPostBack)
			{
				if(Request.QueryString["Page"]!=null)
				{
					// The query page number is 1-based and the grid index is 0-based: Page=3 gives
					// index 2.
					li.CurrentPageIndex=Convert.ToInt32(Request.QueryString["Page"])-1;
					if(Request.QueryString["key"]!=null)
					{
						Keywords.Value=Request.QueryString["key"];
						h.Key=Request.QueryString["key"];
					}
				}
			}

			Dt=h.GetHelps();
			BindData(Dt);
		}
		
		private void BindData(DataTable dt)
		{
			li.DataSource=dt;
			// Utils.GetCurrentPage decides the final index from the grid and the table before
			// binding.
			li.CurrentPageIndex=Utils.GetCurrentPage(li,dt);
			li.DataBind();
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.li.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemCreated);
			this.li.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.li_ItemCommand);
			this.li.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.li_ItemDataBound);
			this.Search.ServerClick += new System.EventHandler(this.Search_ServerClick);

		}
		#endregion
		private void IsHaveAuth()
		{
			base.CheckAuth(Components.Business.AuthorityName.管理系统帮助);
		}

		private void li_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType!=ListItemType.Header&&e.Item.ItemType!=ListItemType.Footer&&e.Item.ItemType!=ListItemType.Pager)
			{	
				TalleLor.Components.Utils.SetRowColor(e);
				Drv = (DataRowView) e.Item.DataItem;
				HyperLink hlk=(HyperLink)e.Item.Cells[e.Item.Cells.Count-1].FindControl("Edit");
				// The edit link carries the current page (1-based) and the keywords, which
				// LoadData reads back on return.
				hlk.NavigateUrl="AddHelp.aspx?helpid="+Drv["HelpID"].ToString()+"&Page="+(li.CurrentPageIndex+1)+"&key="+Keywords.Value;
				hlk.Text="修改";

				LinkButton lbt=(LinkButton)e.Item.Cells[e.Item.Cells.Count-1].FindControl("Del");
				lbt.Text="删除";
				lbt.CommandName="Del";
				lbt.CommandArgument=Drv["HelpID"].ToString();
				DataRowView drv=(DataRowView)e.Item.DataItem;
				// The first control in cell 1 is a link, which is pointed at the public help page
				// for this row.
				hlk=(HyperLink)e.Item.Cells[1].Controls[0];
				hlk.NavigateUrl="../"+UrlLink.GetHelpLink(drv["HelpID"].ToString());
				

			}
		}

		private void li_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				TableCell tc=e.Item.Cells[e.Item.Cells.Count-1];
				System.Web.UI.WebControls.LinkButton lbt=(System.Web.UI.WebControls.LinkButton)tc.FindControl("Del");
				// Turning off validation lets a delete go through without satisfying page
				// validators such as RKeywords.
				lbt.CausesValidation = false;
				lbt.Attributes.Add("onclick","return confirm('您确定要删除这条帮助吗？')");
			}
			if( e.Item.ItemType == ListItemType.Pager)
			{
				TalleLor.Controls.Pagination pg=new TalleLor.Controls.Pagination();
				// Dt is set before DataBind, so the pager here counts the rows just bound; a null
				// table gives 0.
				pg.TotalRecord=Dt==null?0:Dt.DefaultView.Count;
				pg.CurrentPageIndex=li.CurrentPageIndex+1;
				pg.PageSize=li.PageSize;
				pg.ChangePageClick+=new CommandEventHandler(pg_ChangePageClick);
				pg.SelectedChangePage+=new EventHandler(pg_SelectedChangePage);
				pg.EnableViewState=true;
				// The grid's own pager content is replaced by the Pagination control, whose page
				// events rebind through InitDataSource.
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(pg);
				e.Item.HorizontalAlign=HorizontalAlign.Right;
			}
		}
		private void li_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(e.CommandName=="Del")
			{
				// Cell 0 must hold the help ID as text.
				Help ha=new Help(Convert.ToInt32(e.Item.Cells[0].Text));
				ha.Delete();
			}
			// Rebinding after the delete removes the row from this response.
			InitDataSource();
		}

		private void Search_ServerClick(object sender, System.EventArgs e)
		{
			LoadSearch();
		}
		#region Pager
		private void pg_ChangePageClick(object sender, CommandEventArgs e)
		{
			li.CurrentPageIndex=Convert.ToInt32(e.CommandArgument);
			InitDataSource();
		}
		private void pg_SelectedChangePage(object sender, EventArgs e)
		{
			li.CurrentPageIndex=Convert.ToInt32(((DropDownList)sender).SelectedValue);
			InitDataSource();
		}
		#endregion
	}
}
