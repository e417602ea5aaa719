/*
 * Admin grid that shows one page of goods for the classID query value, with a checkbox per row and
 * a hover preview image. When an spid query value is present, goods already attached to that
 * promotion are filtered out of the page. InitData runs on every load. While the grid binds,
 * ItemCreated replaces the pager with a Pagination control, and ItemDataBound decorates each row
 * and, through InitCheckBox, adds that row's checkbox client id to sb. sb is emitted as a script
 * array once binding is done.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
using TalleLor.Controls;
using Pagination = TalleLor.Controls.Pagination;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// GoodsList 的摘要说明。
	/// </summary>
	public class GoodsList : CalveLiaAdminPage
	{
		protected System.Web.UI.WebControls.DataGrid ListGoods;
		/// <summary>
		/// Set by InitData. It is null for any grid item created before InitData runs.
		/// </summary>
		private PageDataSource pds;
		private int classID = 0;
		/// <summary>
		/// Collects one JavaScript assignment per bound row and is written out as the cbs array
		/// after DataBind.
		/// </summary>
		private System.Text.StringBuilder sb = new System.Text.StringBuilder();
		/// <summary>
		/// Counts bound rows so that each entry in the cbs array gets its own key: cbs0, cbs1, and
		/// so on.
		/// </summary>
		private int index = 0;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
			classID = Utils.GetID(Request.QueryString["classID"]);
			InitData();
		}
		private int CurrentPage
		{
			get
			{
				return Utils.GetPageIndex();
			}
		}
		private int PageSize
		{
			get
			{
				return ListGoods.PageSize;
			}
		}
		private void InitData()
		{
			Category category = new Category();
			pds = category.GetChildGoods(classID,PageSize,CurrentPage);
			// An empty DataTable stands in for a null result, so the Rows.Count check and
			// DefaultView below still work.
			if(pds.DataSource == null)
				pds.DataSource = new DataTable();
			int spid = Utils.GetID(Request.QueryString["spid"]);
			if(spid != 0)
			{
				//取出已经作为促销活动附加赠品存在的商品id
				SalesPromotionResult spr = new SalesPromotionResult();
				string goodsIds = spr.GetSPGoodsIds(spid);
				// The filter runs only on rows already fetched for this page, so a page can show
				// fewer than PageSize rows. If GetSPGoodsIds returns a value such as "12,15", the
				// filter becomes "GoodsID not in (12,15)".
				if(goodsIds!="" && pds.DataSource.Rows.Count > 0)
				{
					//附加过滤条件
					pds.DataSource.DefaultView.RowFilter ="GoodsID not in ("+goodsIds+")";

				}
			}
			ListGoods.DataSource = pds.DataSource.DefaultView;
			ListGoods.DataBind();
			// Must follow DataBind, because sb is only filled by InitCheckBox while rows bind.
			// With two rows, the script holds cbs['cbs0'] and cbs['cbs1'], each set to a checkbox
			// client id.
			this.Page.RegisterStartupScript("cbs","<script> var cbs = new Array();"+sb.ToString()+"</script>");
		}
		
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ListGoods.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListGoods_ItemCreated);
			this.ListGoods.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListGoods_ItemDataBound);
		}
		#endregion
	
		private void ListGoods_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item||e.Item.ItemType==ListItemType.Header)
			{
				e.Item.Cells[2].Attributes.Add("Style","padding-left:15px");
			}
			if (e.Item.ItemType == ListItemType.Pager)
			{
				Pagination pager = new Pagination();
				// $Page$ is the page-number placeholder in the link. The current page size, class
				// and spid are carried along so the next page keeps the same filter.
				pager.PagingTemplate = "ViewGoods.aspx?Page=$Page$&ps="+PageSize.ToString()+"&classID="+classID.ToString()+"&spid="+Utils.GetID(Request.QueryString["spid"]).ToString();
				pager.ButtonType = TalleLor.Controls.ButtonType.PreviousNext;
				if(pds!=null)
					pager.TotalRecord = pds.RecordCount;
				pager.CurrentPageIndex = CurrentPage;
				pager.PageSize = PageSize;
				pager.EnableViewState = false;
				// Clears the grid's built-in pager so that only the Pagination control renders.
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(pager);
			}
			// Called for every item, but ASP.NET registers a startup script only once per key.
			this.RegisterStartupScript("Checkall", Utils.CheckAll());            
		}

		private void ListGoods_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Header)
			{
				e.Item.Cells[0].Text = "<input id='headerCB' type=checkbox onclick='headerCheckBoxCommand(this)'/>"+e.Item.Cells[0].Text;
			}
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRowView rv = (DataRowView)e.Item.DataItem;
				InitCheckBox(e);
                Utils.SetRowColor(e);
				HyperLink link = (HyperLink)e.Item.Cells[1].Controls[0];	
				link.NavigateUrl ="../"+ TalleLor.Components.UrlLink.GetProductLink(rv["GoodsID"].ToString());
				// The tooltip takes the full name before the text is cut to 24 characters, so the
				// whole name stays readable on hover.
				link.ToolTip = link.Text;
				link.Text = Utils.Left(link.Text,24);

				// A cell with no picture renders as &nbsp;. Otherwise the first part before '|' is
				// the image shown on hover.
				if(e.Item.Cells[3].Text.ToString()!="&nbsp;")
				{
					// The layer id is built from cell 7's text so that each row's hover div gets
					// its own id to show or hide.
					string layerId="c"+e.Item.Cells[7].Text.ToString();
					e.Item.Cells[3].Text =
						"<img src='images/pic.gif' border='0' onMouseOver=\"showLayers('"+layerId+"','','show','"+e.Item.Cells[3].Text.ToString().Split('|')[0]+"')\" onMouseOut=\"showLayers('"+layerId+"','','hide')\"/>"
						+"<div id='"+layerId+"' style='position:absolute;visibility: hidden'></div>";
				}
				else
				{
					
					e.Item.Cells[3].Text = "<img src='images/nopic.gif' border='0' />";
				}
			}
		}

		private void InitCheckBox(System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//注册每行de下列选择框
			HtmlInputCheckBox cb =(HtmlInputCheckBox)e.Item.FindControl("cb");			
			cb.Attributes["onclick"] = "clickCB(this)";
			// The checkbox value is the same cell 7 text that the layer id uses.
			cb.Attributes["value"] = e.Item.Cells[7].Text;
			sb.Append("cbs['cbs"+index+"'] = '"+cb.ClientID+"';");
			index++;		
		}
	}
}
