/*
 * Creates or edits a poll named by the "vid" query value. When vid is 0 it creates the poll with
 * its options; otherwise it updates only the poll's own fields.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using TalleLor.Utility;
using TalleLor.Controls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public partial class VotesAdd : AdminPage
    {
        int vid=0;
        protected void Page_Load(object sender, EventArgs e)
        {
            vid=GetIntPara("vid");
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            if (vid == 0) return;
            VotesInfo voteInfo = new Votes().GetModel(vid);
            VName.Text = voteInfo.Name;
            IsShow.Checked = voteInfo.IsShow == 1 ? true : false;
            // The stored Multi value is used as the option index, so the radio options' order must
            // match their values.
            Multi.SelectedIndex = voteInfo.Multi;
            // Options are added only on creation, so the option box is hidden while editing.
            VitemsAdd.Visible = false;
        }
        protected void Save_Click(object sender, EventArgs e)
        {
            Votes vote = new Votes();
            VotesInfo voteInfo = vote.GetModel(vid);
            voteInfo.Name = VName.Text;
            voteInfo.IsShow = IsShow.Checked ? 1 : 0;
            voteInfo.Multi = Convert.ToInt32(Multi.SelectedValue);
            if (vid > 0)
            {
                voteInfo.Vid = vid;
                vote.Update(voteInfo);
                Confirm("修改成功", "VotesList.aspx");
            }
            else
            {
                string newall = VItems.Text;
                string[] allitems = newall.Split('\n');
                vote.Add(voteInfo);
                // The new poll's id is taken from Max() right after Add and used for every option.
                int chl = vote.Max();
                VoteItemsInfo viModel = new VoteItemsInfo();
                viModel.vId = chl;
                VoteItems vts = new VoteItems();
                // Each line of VItems becomes one option; the same VoteItemsInfo object is reused,
                // with only iName changed before each Add.
                for (int i = 0; i < allitems.Length; i++)
                {
                    viModel.iName = allitems[i];
                    vts.Add(viModel);
                }
                Alert("添加成功");
            }

        }
    }
}
