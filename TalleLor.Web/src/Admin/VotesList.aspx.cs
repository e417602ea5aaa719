/*
 * Admin list of polls. InitData binds every poll from the votes layer. Each row gets image buttons
 * that toggle IsShow and Multi, an edit link, a delete button with a confirmation, and a link to
 * the poll's items. RowCommand treats every command argument as the poll id, applies the toggle or
 * the delete, and then binds again so the grid shows the change.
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
    public class VotesList : TalleLor.Web.Component.AdminPage
    {
        protected HtmlForm form1;
        protected TalleLor.Controls.PageGrid PageVotes;

        /// <summary>
        /// A single business-layer instance is shared by binding and by the command handler.
        /// </summary>
        TalleLor.BLL.Votes votes = new TalleLor.BLL.Votes();
        TalleLor.Model.VotesInfo vInfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        void InitData()
        {
            PageVotes.DataSource = votes.GetList("");
            PageVotes.DataBind();
        }

        protected void PageVotes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (base.CheckItemType(e))
            {
                vInfo = (VotesInfo)e.Row.DataItem;
                // The icon shows whether the flag equals 1. The poll id is the command argument,
                // so RowCommand knows which poll to change.
                base.SetImgButton(e, "IsShow", vInfo.IsShow == 1 ? "images/icon_yes.gif" : "images/ico_no.gif", vInfo.Vid.ToString());
                base.SetImgButton(e, "IsMulti", vInfo.Multi == 1 ? "images/icon_yes.gif" : "images/ico_no.gif", vInfo.Vid.ToString());
                base.SetHyperLink(e, "Edit", "VotesAdd.aspx?vid=" + vInfo.Vid);
                // The command name "Del" is what RowCommand's switch matches.
                base.SetLinkButton(e, "Del", "Del", vInfo.Vid.ToString());
                base.SetConfirm(e, "Del", "确定要删除吗？");
                base.SetHyperLink(e, "VotesItems", "VotesItem.aspx?vid=" + vInfo.Vid);
            }
        }

        protected void PageVotes_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Convert.ToInt32 throws FormatException if a command argument is not numeric. Every
            // argument set in RowDataBound is a Vid.
            int id = Convert.ToInt32(e.CommandArgument);
            switch (e.CommandName)
            {
                case "IsShow":
                    vInfo = votes.GetModel(id);
                    // The flag is stored as an int: 1 becomes 0 and any other value becomes 1, so
                    // a stored 2 becomes 1.
                    vInfo.IsShow = vInfo.IsShow == 1 ? 0 : 1;
                    votes.Update(vInfo);
                    break;
                case "IsMulti":
                    vInfo = votes.GetModel(id);
                    vInfo.Multi = vInfo.Multi == 1 ? 0 : 1;
                    votes.Update(vInfo);
                    break;
                case "Del":
                    // Deletes the poll first and then its items, by parent id.
                    votes.Delete(id);
                    new TalleLor.BLL.VoteItems().DeleteByParentId(id);
                    break;
            }
            // Runs for every command name, including ones the switch does not handle.
            InitData();
        }
    }
}
