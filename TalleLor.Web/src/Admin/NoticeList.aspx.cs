/*
 * Shows all notices in a grid, with an edit link to AddNotice.aspx and a confirmed delete button
 * on each row. The row command handler deletes the notice whose Nid the row carries and then
 * rebinds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Controls;
using TalleLor.Utility;

namespace TalleLor.Web.Admin
{
    public partial class NoticeList : TalleLor.Web.Component.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            NoticeGrid.DataSource = new BLL.Notice().GetList("");
            NoticeGrid.DataBind();
        }
        /// <summary>
        /// The initial instance is overwritten by each row's data item during binding; it only
        /// holds the current row.
        /// </summary>
        NoticeInfo nti = new NoticeInfo();
        protected void NoticeGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (base.CheckItemType(e))
            { 
                nti = (NoticeInfo)e.Row.DataItem;
                base.SetLinkButton(e, "Del", "Del", nti.Nid.ToString());
                base.SetHyperLink(e, "Edit", "AddNotice.aspx?id=" + nti.Nid);
                
                base.SetConfirm(e, "Del", "确定要删除吗？");
            }
        }

        protected void NoticeGrid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // CommandName is not checked, so any command raised by the grid deletes the notice
            // named by its argument.
            new BLL.Notice().Delete(Convert.ToInt32(e.CommandArgument));
            InitData();
        }
    }
}
