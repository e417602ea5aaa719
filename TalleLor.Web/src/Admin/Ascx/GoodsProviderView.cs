/*
 * Lists goods providers in a paged DataGrid, with edit and delete links and an encryption icon on
 * each row. The DataSource property loads the table once per request and feeds both binding and
 * the pager, which ItemCreated replaces with a Pagination control. Page-change events set the
 * grid's page index and rebind. When there are no rows, the footer becomes a single cell with a
 * link to add a provider.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
    using TalleLor.Components.WebBase;
    using TalleLor.Controls;
    using Pagination = TalleLor.Controls.Pagination;
    using TalleLor.Components.Business;
	using TalleLor.Components.Configs;
	using TalleLor.Components.Utility;

	public class GoodsProviderView : CalveLiaControl
	{
		private GoodsProvider gp;
		/// <summary>
		/// Cached table for this request; it stays null until DataSource is first read.
		/// </summary>
		private DataTable dataSource = null;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.DataGrid providerList;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitData();
		}

		private void InitData()
		{
			providerList.DataSource = DataSource;
			providerList.DataBind();
		}

		private DataTable DataSource
		{
			get
			{
				if(dataSource == null)
				{
					gp = new GoodsProvider();
					dataSource = gp.GetGoodsProviders();
					// A null result becomes an empty table so that binding and the pager's record
					// count still work.
					if(dataSource == null)
					{
						dataSource = new DataTable();
					}
				}
				return dataSource;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.providerList.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.providerList_ItemCreated);
			this.providerList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.providerList_ItemDataBound);
			this.providerList.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.providerList_PageIndexChanged);

		}
		#endregion

		private void providerList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{   
				// Wraps the bound row so its typed properties supply the values written into the
				// cells.
				GoodsProvider g = new GoodsProvider(((DataRowView)e.Item.DataItem).Row);

				HyperLink editLink = (HyperLink)e.Item.FindControl("edit");
				if(editLink != null)
				{
					editLink.NavigateUrl = "../GoodsProvider.aspx?op=1&id="+g.ID.ToString();
				}
				// Text is rendered as markup, so each provider value is HTML-encoded.
				e.Item.Cells[0].Text = Server.HtmlEncode(g.RealName);
				
				// The DataGrid renders an empty or null bound value as "&nbsp;"; that marker is
				// the test for a missing field, which is shown as " - ".
				if(e.Item.Cells[1].Text == "&nbsp;")
				{
					e.Item.Cells[1].Text = " - ";
				}
				else
				{
					e.Item.Cells[1].Text = Server.HtmlEncode(g.Tel);
				}
				if(e.Item.Cells[2].Text == "&nbsp;") e.Item.Cells[2].Text = " - "; else e.Item.Cells[2].Text = Server.HtmlEncode(g.QQ);
				if(e.Item.Cells[3].Text == "&nbsp;") e.Item.Cells[3].Text = " - "; else e.Item.Cells[3].Text = Server.HtmlEncode(g.MSN);
				if(e.Item.Cells[4].Text == "&nbsp;") e.Item.Cells[4].Text = " - "; else e.Item.Cells[4].Text = Server.HtmlEncode(g.EMail);
				if(e.Item.Cells[5].Text == "&nbsp;") e.Item.Cells[5].Text = " - "; else e.Item.Cells[5].Text = Server.HtmlEncode(g.HomePage);

				LinkButton isEncrypt = (LinkButton)e.Item.FindControl("isEncrypt");
				if(isEncrypt != null)
				{
					// Any non-zero IsEncrypt value counts as encrypted.
					if(g.IsEncrypt != 0)
					{
						isEncrypt.Text = "<img src='images/encrypted.gif' />";
						isEncrypt.ToolTip = "此信息已经加密！";
					}
					else
					{
						isEncrypt.Text = "<img src='images/unencrypted.gif' />";
						isEncrypt.ToolTip = "此信息在数据库中没有加密！";
					}
				}

				editLink = (HyperLink)e.Item.FindControl("del");
				if(editLink != null)
				{
					editLink.Attributes["onclick"] = "return confirm(msg[0]);";
					// Deletion uses the same target as editing with ty=1 added, after a
					// client-side confirm showing msg[0].
					editLink.NavigateUrl ="../GoodsProvider.aspx?op=1&ty=1&id=" + g.ID.ToString();
				}
			}
			// The footer is bound after all items, so Items.Count tells whether any row was shown.
			// The message cell then spans all columns and the other cells are hidden.
			if(e.Item.ItemType == ListItemType.Footer && providerList.Items.Count == 0)
			{
				e.Item.Cells[0].CssClass = "List_Footer_NoData";
				e.Item.Cells[0].ColumnSpan = this.providerList.Columns.Count;
				e.Item.Cells[0].Text = "没有供货商信息，请先（<a href=\"GoodsProvider.aspx?op=1\">添加</a>）！";
				for(int i = 1; i < e.Item.Cells.Count; i++) 
				{
					e.Item.Cells[i].Visible = false;
				}   
				this.providerList.ShowFooter = true;
			}
			else
			{
				providerList.ShowFooter = false;
			}
		}

		private void providerList_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{	
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{ 			
				Utils.SetRowColor(e);
			}
			if(e.Item.ItemType == ListItemType.Pager)
			{
				
				Pagination pg = new Pagination();
				// TotalRecord counts the whole table through DefaultView, not just the current
				// page.
				pg.TotalRecord = this.DataSource.DefaultView.Count;
				// The grid's zero-based index is passed plus one, so the first page is sent as 1.
				pg.CurrentPageIndex = providerList.CurrentPageIndex + 1;
				pg.PageSize = providerList.PageSize;
				pg.ChangePageClick += new CommandEventHandler(this.pg_ChangePageClick);
				pg.SelectedChangePage += new System.EventHandler(this.pg_SelectedChangePage);
				pg.EnableViewState = true;
				// The grid's own pager contents are removed, so only the Pagination control
				// renders in that cell.
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(pg);
			}
		}

		private void pg_ChangePageClick(object sender, System.Web.UI.WebControls.CommandEventArgs e)
		{
			// The command argument is assigned directly as the grid's page index before rebinding.
			providerList.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
			InitData();
		}

		private void pg_SelectedChangePage(object sender, System.EventArgs e)
		{
			// The dropdown's selected value is likewise used unchanged as the page index.
			providerList.CurrentPageIndex = Convert.ToInt32(((DropDownList)sender).SelectedValue);
			InitData();
		}

		private void providerList_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			providerList.CurrentPageIndex = e.NewPageIndex;
			InitData();
		}
	}
}
