/*
 * Lists surveys in an admin DataGrid with their item counts, show state, and edit, delete and item
 * links. LoadData binds all surveys on every request. ListResearch_ItemCreated colors the rows,
 * and ListResearch_ItemDataBound fills each row using the survey ID from the first cell.
 * ListResearch_ItemCommand toggles IsShow for the clicked survey and then binds again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	/// <summary>
	/// 调查列表
	/// </summary>
	public class ViewResearch : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid ListResearch;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			LoadData();
		}

		private void LoadData()
		{
			Research research = new Research();
			DataTable dt = research.GetAllResearch();
			// A null result becomes an empty table so the footer's no-data message can still
			// render.
			if(dt == null) dt = new DataTable();
			ListResearch.DataSource = dt;
			ListResearch.DataBind();
		}

		private void ListResearch_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				int id = Convert.ToInt32(e.Item.Cells[0].Text);
				Research research = new Research(id);
				// A separate Research object and count query are made for each bound row.
				int itemCount = research.GetResearchItemCount();

				// The fourth cell's button text is the bound show flag, read before being replaced
				// with the state image; only the shown state gets a tooltip.
				LinkButton lb = (LinkButton)e.Item.Cells[3].Controls[0];
				if(Convert.ToBoolean(lb.Text))
				{
					lb.Text = Utils.ImgState(true);
					lb.ToolTip = "状态：默认显示";
				}
				else
				{
					lb.Text = Utils.ImgState(false);
				}
				e.Item.Cells[4].Text = itemCount.ToString();

				HyperLink hLink = (HyperLink)e.Item.Cells[5].FindControl("edit");
				if(hLink != null)
				{
					hLink.NavigateUrl = "../Research.aspx?op=1&dt=0&id=" + id.ToString();
				}
				hLink = (HyperLink)e.Item.Cells[5].FindControl("delete");
				if(hLink != null)
				{
					hLink.NavigateUrl = "../Research.aspx?op=1&dt=1&id=" + id.ToString();
					hLink.Attributes["onclick"] = "return confirm('您确定要删除吗？')";
				}
				hLink = (HyperLink)e.Item.Cells[5].FindControl("ResearchItems");
				// With no items the link is disabled, but its URL is still set below.
				if(itemCount == 0)
				{
					hLink.Enabled = false;
				}
				if(hLink != null)
				{
					hLink.NavigateUrl = "../ResearchItem.aspx?ResearchID=" + id.ToString();
				}
			}
			if(e.Item.ItemType == ListItemType.Footer)
			{
				// The footer gets the base class's no-data treatment, with a link for adding a
				// survey.
				base.SetNoDataStyle(e, ListResearch, "没有调查项，请先（<a href=\"Research.aspx?op=1\">添加</a>）！");
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.ListResearch.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListResearch_ItemCreated);
			this.ListResearch.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListResearch_ItemCommand);
			this.ListResearch.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListResearch_ItemDataBound);
		}
		#endregion

		private void ListResearch_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header and footer are excluded so that only the other row types get the row
			// coloring.
			if(e.Item.ItemType != ListItemType.Header && e.Item.ItemType != ListItemType.Footer)
			{
				Utils.SetRowColor(e);
			}
		}

		private void ListResearch_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// The survey ID is read from the first cell for every command before the switch.
			int id = Convert.ToInt32(e.Item.Cells[0].Text);
			Research research = new Research(id);
			switch(e.CommandName)
			{
				case "IsShow":
					research.IsShow = !research.IsShow;
					research.UpdateForIsShow();
					break;
			}
			LoadData();
		}
	}
}
