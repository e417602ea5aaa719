/*
 * Lists navigation entries and handles two row commands: delete and show/hide toggling. Row
 * binding sets each row's StatePic from IsShow and points its edit link at NavigationAdd.aspx with
 * the entry's Id. Every row command ends by reloading the grid.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
using TalleLor.BLL;

namespace TalleLor.Web.Admin
{
    public partial class Navigation : TalleLor.Web.Component.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            PageNav.DataSource = new Nav().GetList("");
            PageNav.DataBind();
        }
        NavInfo nvi = null;

        protected void PageNav_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (base.CheckItemType(e))
            {
                // IsShow is an integer, and any positive value counts as shown.
                nvi = (NavInfo)e.Row.DataItem;
                ((TalleLor.Controls.StatePic)e.Row.FindControl("IsShow")).State = nvi.IsShow > 0 ? true : false;
                ((HyperLink)e.Row.FindControl("edit")).NavigateUrl = "NavigationAdd.aspx?id=" + nvi.Id;
            }
        }

        protected void PageNav_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The argument is converted before the command name is checked, so every command
            // button must carry a numeric id.
            int id = Convert.ToInt32(e.CommandArgument);
            Nav bnv = new Nav();
            NavInfo m;
            switch (e.CommandName)
            {
                case "Del":
                    bnv.Delete(id);
                    break;

                case "IsShow":
                    m = bnv.GetModel(id);
                    // Toggle: a positive value becomes 0, and 0 or a negative value becomes 1.
                    m.IsShow = (m.IsShow > 0) ? 0 : 1;
                    bnv.Update(m);
                    break;
            }
            // The grid is rebound for every command name, including names that match no case.
            LoadData();
        }
    }
}
