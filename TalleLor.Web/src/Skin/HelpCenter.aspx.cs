/*
 * Renders a paged list of help entries, each linked to its own page with a short plain-text
 * abstract, or shows a localized message when there are none. Page_Load sets the page title and
 * calls InitData, which loads the help table, adds a pager control and binds a page of rows to the
 * HelpList repeater. OnInit attaches HelpList_ItemDataBound before Load, so it fills each row's
 * link and abstract while that binding runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
	using Config = TalleLor.Components.Business.Config;
	using Configs = TalleLor.Components.Business.Configs;
	public class HelpCenter : TalleLor.Components.WebBase.CalveLiaControlFullPage
	{
        protected override int PageType
        {
            get { return (int)TalleLor.Components.Pages.PageType.Customer; }
        }
        protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected MainHeader MainHeader;
		protected HelpLeftMenu HelpLeftMenu;
		protected System.Web.UI.WebControls.Literal HelpTitle;
		protected System.Web.UI.WebControls.Literal Abstract;
		protected System.Web.UI.HtmlControls.HtmlAnchor HelpLink;
		protected System.Web.UI.WebControls.Literal PublishDate;
		protected System.Web.UI.WebControls.Panel Paging;
		protected System.Web.UI.WebControls.Literal PageSize;
		protected System.Web.UI.WebControls.Literal PageNumber;
		protected System.Web.UI.WebControls.Repeater HelpList;
		protected System.Web.UI.WebControls.Panel CurrentHelp;
		protected System.Web.UI.WebControls.Literal NoHelp;
		protected System.Web.UI.WebControls.Panel InexistenceHelp;
        protected MainFooter MainFooter;
        string title = "";
		protected void Page_Load(object sender, System.EventArgs e)
		{
            title = Language.HelpCenter_PageTitle;
            // The title is the site name, a hyphen, then the localized page title, e.g.
            // "MySite-Help".
            BinderTitle(Config.Current.BasicInfo[Configs.BasicConfigNames.sSiteName].ToString() + "-" + title);
			this.InitData();
		}

		private void InitData()
		{
			Help h = new Help();
            DataTable dataItem =  h.GetHelp();

            // When GetHelp returns null, dataView is left unassigned here and keeps whatever value
            // it already held.
            if (dataItem != null)
				dataView = dataItem.DefaultView;

			if(dataView != null && dataView.Count>0)
			{				
				// The pager control goes in at index 0 so it comes before any other controls
				// already inside the Paging panel.
				this.Paging.Controls.AddAt(0,Pagination.Paging());

                Pagination pager = new Pagination();
                // Page size and number come from the text of the PageSize and PageNumber literals,
                // and Convert.ToInt32 throws on non-numeric text.
                pager.PageSize = Convert.ToInt32(PageSize.Text);
                pager.PageNumber = Convert.ToInt32(PageNumber.Text);
                // The URL template carries the token $Page$ and is passed along with the Paging
                // panel.
                pager.RepeaterDataBind(this.HelpList, dataView, Paging, UrlLink.GetHelpCenterPage("$Page$"));             
            }
			else
			{
				// With no rows, the list panel is hidden and the empty-state panel is shown in its
				// place.
				this.CurrentHelp.Visible = false;
				this.InexistenceHelp.Visible = true;
                this.NoHelp.Text = Language.HelpCenter_NotHaveHelp;
            }	
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Calling InitializeComponent first attaches the ItemDataBound handler before
			// Page_Load binds the repeater.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.HelpList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.HelpList_ItemDataBound);
		}
		#endregion

		private void HelpList_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
            // Only item rows carry a DataRowView; header, footer and separator rows are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                drv = (DataRowView)e.Item.DataItem;

                HtmlAnchor c1 = (HtmlAnchor)e.Item.FindControl("HelpLink");
                
                // Each call builds the same link from HelpID, prefixed with "../../" to climb two
                // path levels.
                BinderHtmlAnchor(c1, "../../" + UrlLink.GetHelpLink(drv["HelpID"].ToString()), true);
                BinderHtmlAnchor(c1, true, "../../" + UrlLink.GetHelpLink(drv["HelpID"].ToString()), drv["HelpTitle"].ToString());
                BinderHtmlAnchor(c1, drv["HelpTitle"].ToString(), "../../" + UrlLink.GetHelpLink(drv["HelpID"].ToString()), true);

                Literal c2 = (Literal)e.Item.FindControl("Abstract");
                // The content is passed through Utils.DeHtml, then Utils.Left with a length of
                // 200.
                BinderLiteral(c2, Utils.Left(Utils.DeHtml(drv["HelpContent"].ToString()), 200));
            }
		}
	}
}
