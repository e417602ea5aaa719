/*
 * Manages the options of one vote, chosen by the vid query parameter, which is read on every
 * request. The grid shows each option's share of the vote's total count and offers edit and
 * confirmed delete. Editing puts the option's name into IName and its id into Save.EditId.
 * Save_Click then updates the option, or adds one when EditId is 0, and InitSave returns the form
 * to add mode.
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
    public partial class VotesItem : TalleLor.Web.Component.AdminPage
    {
        private int vid = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            vid = base.GetIntPara("vid");

            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        { 
            // vi must be loaded before DataBind, because RowDataBound divides by its VoteCount.
            vi = new TalleLor.BLL.Votes().GetModel(vid);
            PageVotes.DataSource = new TalleLor.BLL.VoteItems().GetList(vid);
            PageVotes.DataBind();
        }

        protected void PageVotes_RowDataBound(object sender, GridViewRowEventArgs e)
        { 
            if (base.CheckItemType(e))
            {
                // Share is ItemCount × 100 / VoteCount, with a total of 0 treated as 1 to avoid
                // division by zero; 3 of 8 votes gives "37.50%".
                vif = (VoteItemsInfo)e.Row.DataItem;
                ((Literal)e.Row.FindControl("Proportion")).Text = ((double)vif.ItemCount * 100 / (vi.VoteCount == 0 ? 1 : vi.VoteCount)).ToString("0.00") + "%";
                // The command name is VEdit, not Edit, and PageVotes_RowCommand switches on that
                // name.
                base.SetLinkButton(e, "Edit", "VEdit", vif.viId.ToString());

                base.SetLinkButton(e, "Del", "Del", vif.viId.ToString());
                base.SetConfirm(e, "Del", "确定要删除吗？");
            }
        }
        VoteItemsInfo vif = null;
        VotesInfo vi = null;
        protected void Save_Click(object sender, EventArgs e)
        { 
            // GetModel is also called when EditId is 0; the returned object is filled in and then
            // added as a new item.
            VoteItemsInfo mvi = new VoteItems().GetModel(Save.EditId);
            mvi.iName = IName.Text;
            // vid from the query ties the item to the vote being managed.
            mvi.vId = vid;
            if (Save.EditId > 0)
            {
                new VoteItems().Update(mvi);
                base.Alert("修改成功");
            }
            else 
            {
                new VoteItems().Add(mvi);
                base.Alert("添加成功");
            }
            // The grid is rebound first, then InitSave clears EditId so the next save adds.
            InitData();
            InitSave();
        }

        private void InitSave()
        {
            Save.EditId = 0;
            Save.Text = "添加";
            IName.Text = "";
        }

        protected void PageVotes_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            { 
                case "Del":
                    new VoteItems().Delete(Convert.ToInt32(e.CommandArgument));
                    break;
                case "VEdit":
                    EditItems(Convert.ToInt32(e.CommandArgument)); 
                    break;
            }
            InitData();
        }

        private void EditItems(int viid)
        {
            Save.EditId = viid;
            Save.Text = "修改";
            IName.Text = new VoteItems().GetModel(viid).iName;
        }
    }
}
