/*
 * Lists the child categories of the category given by the pid query parameter and lets an
 * administrator toggle a category's visibility, delete it, or move it up or down. InitData reads
 * pid, then binds the grid and the navigation trail. RowDataBound wires each row's buttons and
 * links with that row's CategoryId. RowCommand applies the chosen action and calls InitData again
 * so the grid shows the result.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Controls;
using TalleLor.Web.Component;
namespace TalleLor.Web.Admin.ProductManager
{
    /// <summary>
    /// Admin_ProductManager_CategoryList 的摘要说明
    /// </summary>
    public partial class CategoryList :AdminPage
    {
        /// <summary>
        /// InitData sets this before DataBind because RowDataBound reads it for every row it binds.
        /// </summary>
        int pid = 0;
        CategoryInfo cgi;
        Category cg = new Category();

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        void InitData()
        {
            pid = GetIntPara("pid");
            PageCategory.DataSource = new Category().GetListByParentId(pid);
            PageCategory.DataBind();
            Nav.Text = TalleLor.BLL.Category.GetNavigation(pid);
        }
        #endregion

        #region PageCategory_RowDataBound
        protected void PageCategory_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (CheckItemType(e))
            {
                cgi = (CategoryInfo)e.Row.DataItem;
                SetImgButton(e, "IsShow", cgi.IsShow ? "../images/icon_yes.gif" : "../images/ico_no.gif", cgi.CategoryId.ToString());
                SetLinkButton(e, "Up", "Up", cgi.CategoryId.ToString());
                SetLinkButton(e, "Down", "Down", cgi.CategoryId.ToString());
                SetHyperLink(e, "Child", "CategoryList.aspx?pid=" + cgi.CategoryId);
                // Under a parent (pid > 0) the attribute link is hidden, so attributes are reached
                // only from top-level categories.
                if (pid > 0) ((HyperLink)e.Row.FindControl("Attribute")).Visible = false;
                SetHyperLink(e, "Attribute", "AttributeAdd.aspx?cid=" + cgi.CategoryId);
                SetHyperLink(e, "Edit", "CategoryAdd.aspx?cid=" + cgi.CategoryId + "&pid=" + pid);
                SetLinkButton(e, "Del", "Del", cgi.CategoryId.ToString());
            }

        }
        #endregion

        #region PageCategory_RowCommand
        protected void PageCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string Cmd = e.CommandName;
            switch (Cmd)
            {
                case "IsShow":
                    cgi = cg.GetModel(Convert.ToInt32(e.CommandArgument));
                    // Read, flip, write: each click inverts the stored flag, so two clicks restore
                    // it.
                    cgi.IsShow = !cgi.IsShow;
                    cg.Update(cgi);
                    break;
                case "Del":
                    new Category().Delete(Convert.ToInt32(e.CommandArgument));
                    break;
                case "Up":
                case "Down":
                    // Up and Down share one call, and the command name tells Switch which way to
                    // move.
                    new Category().Switch(Convert.ToInt32(e.CommandArgument), e.CommandName);
                    break;
            }
            // Runs after every command to re-read pid and rebind, since otherwise the grid would
            // still show the data from before the change.
            InitData();
        }
        #endregion
    }
}
