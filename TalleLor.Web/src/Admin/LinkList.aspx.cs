/*
 * Lists links in a grid with per-row edit, home-page toggle, reorder and delete actions. Each
 * row's buttons carry the link id; the command handler acts on it and then rebinds the whole grid
 * from a fresh list.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Utility;
using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Controls;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public partial class LinkList : AdminPage
    {
        LinkInfo lInfo;
        Link link=new Link();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            PageLink.DataSource = new Link().GetList();
            PageLink.DataBind();
        }

        protected void PageLink_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (CheckItemType(e))
            {
                lInfo = (LinkInfo)e.Row.DataItem;
                ((PicturePreview)e.Row.FindControl("PP")).BigImg = lInfo.Type == 0 ? "" : lInfo.Name;
                SetHyperLink(e, "Edit", "LinkAdd.aspx?lid=" + lInfo.Lid);
                // The icon shows yes only when location is 1.
                SetImgButton(e, "IsIndex", lInfo.location==1 ? "images/icon_yes.gif" : "images/ico_no.gif",lInfo.Lid.ToString());
                SetLinkButton(e, "Up", "Up", lInfo.Lid.ToString());
                SetLinkButton(e, "Down", "Down", lInfo.Lid.ToString());
                SetLinkButton(e, "Del", "Del", lInfo.Lid.ToString());
                SetConfirm(e, "Del", "确定要删除吗？");
            }
        }

        protected void PageLink_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "Del":
                    link.Delete(Convert.ToInt32(e.CommandArgument));
                    break;
                case "IsIndex":
                    lInfo = link.GetModel(Convert.ToInt32(e.CommandArgument));
                    // Flips location between 0 and 1, and any nonzero value becomes 0: 1 gives 0,
                    // 0 gives 1, and 2 gives 0.
                    lInfo.location = lInfo.location == 0 ? 1 : 0;
                    link.Update(lInfo);
                    break;
                case "Up":
                case "Down":
                    // Up and Down share one call, and the command name tells Switch the direction.
                    link.Switch(Convert.ToInt32(e.CommandArgument), e.CommandName);
                    break;
            }
            InitData();
        }
    }
}
