/*
 * Shows admins a grid of product sales figures that can be sorted by column and paged. The sort
 * column and direction are kept in ViewState and seeded to BargainCount descending. LoadData
 * fetches the sales table, applies that sort to its default view and rebinds the grid on every
 * request. Sort clicks and the Pagination control placed in the pager row change ViewState or the
 * page index, then call LoadData again.
 */
namespace TalleLor.Web.Admin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;
    using TalleLor.Controls;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AdminSaleCount : CalveLiaAdminPage
    {
        protected HtmlForm Form1;
        protected DataGrid ListData;
        private DataView dv;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The seed runs only once, so a sort chosen later survives postbacks through
            // ViewState.
            if (!base.IsPostBack && (this.ViewState["SortExpression"] == null))
            {
                this.ViewState["SortExpression"] = "BargainCount";
                this.ViewState["SortDirection"] = "desc";
            }
            // LoadData runs on postbacks too, because the grid is rebound from fresh data each
            // time; the sort and paging handlers then rebind once more after their changes.
            this.LoadData();
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.ListData.ItemCreated += new DataGridItemEventHandler(this.ListData_ItemCreated);
            this.ListData.SortCommand += new DataGridSortCommandEventHandler(this.ListData_SortCommand);
            this.ListData.ItemDataBound += new DataGridItemEventHandler(this.ListData_ItemDataBound);
        }

        private void LoadData()
        {
            Product product = new Product();
            this.Dt = product.GetGoodsSaleTop();
            if (this.Dt == null)
            {
                // A null result becomes an empty table, so the view, sort check and pager below
                // still have something to work on.
                this.Dt = new DataTable();
            }
            this.dv = this.Dt.DefaultView;

            // An empty table has no columns, and setting DataView.Sort to a column the table lacks
            // throws, so sorting is skipped.
            if (this.Dt.Columns.Count != 0)
            {
                // The sort string is built from ViewState, for example "BargainCount desc".
                this.dv.Sort = this.ViewState["SortExpression"].ToString() + " " + this.ViewState["SortDirection"].ToString();
            }

            this.ListData.CurrentPageIndex = Utils.GetCurrentPage(this.ListData, this.Dt);
            this.ListData.DataSource = this.dv;
            this.ListData.DataBind();
        }

        private void ListData_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                e.Item.Cells[0].Attributes.Add("style", "padding-left:10px");
            }
            else if (e.Item.ItemType == ListItemType.Pager)
            {
                // The grid's built-in pager cell is replaced with a Pagination control; that
                // control counts pages from one, hence the +1 on the zero-based grid index.
                Pagination pagination = new Pagination();
                pagination.TotalRecord = this.Dt.DefaultView.Count;
                pagination.CurrentPageIndex = this.ListData.CurrentPageIndex + 1;
                pagination.PageSize = this.ListData.PageSize;
                pagination.ChangePageClick += new CommandEventHandler(this.pg_ChangePageClick);
                pagination.SelectedChangePage += new EventHandler(this.pg_SelectedChangePage);
                pagination.EnableViewState = true;
                e.Item.Cells[0].Controls.Clear();
                e.Item.Cells[0].Controls.Add(pagination);
            }
        }

        private void ListData_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRowView row = (DataRowView)e.Item.DataItem;
                HyperLink link = (HyperLink)e.Item.Cells[0].Controls[0];
                // The first cell's first control must be a HyperLink; it is pointed one folder up,
                // at the product page for the row's GoodsID.
                link.NavigateUrl = "../" + UrlLink.GetProductLink(row["GoodsID"].ToString());
            }
        }

        private void ListData_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            string expression = e.SortExpression.ToString();
            string direction = "ASC";
            // Clicking the current column again flips the direction, while a new column always
            // starts at ASC. For example, after the seeded "desc", a click on BargainCount gives
            // ASC, because "desc" does not equal "ASC".
            if (expression == this.ViewState["SortExpression"].ToString())
            {
                direction = (this.ViewState["SortDirection"].ToString() == direction) ? "DESC" : "ASC";
            }
            this.ViewState["SortExpression"] = expression;
            this.ViewState["SortDirection"] = direction;
            this.LoadData();
        }

        private void pg_ChangePageClick(object sender, CommandEventArgs e)
        {
            // The command argument is used directly as the grid's zero-based page index.
            this.ListData.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
            this.LoadData();
        }

        private void pg_SelectedChangePage(object sender, EventArgs e)
        {
            // The sender is the pager's drop-down, and its selected value becomes the page index.
            this.ListData.CurrentPageIndex = Convert.ToInt32(((System.Web.UI.WebControls.DropDownList)sender).SelectedValue);
            this.LoadData();
        }
    }
}
