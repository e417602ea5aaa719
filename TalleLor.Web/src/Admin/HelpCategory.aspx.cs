/*
 * Manages help categories with a grid and one add/edit form. The grid lists every category, and
 * each row gets Del, hedit, Up and Down buttons carrying the category's Cid. "hedit" loads a
 * category into the form and stores its Cid in Save.EditId. SaveData then adds a new category when
 * EditId is 0 and otherwise updates the one with that id. Delete and reorder commands rebind the
 * grid straight away.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public class HelpCategory : AdminPage
    {
        protected HtmlForm form1;
        protected TalleLor.Controls.PageGrid PageHelpCategory;
        protected TextBox CName;
        protected TalleLor.Controls.Validate Validate1;
        protected TalleLor.Controls.UpLoadImg Icon;
        protected TalleLor.Controls.Validate Validate2;
        protected TextBox Sequence;
        protected TalleLor.Controls.Validate Validate4;
        protected RadioButtonList Location;
        protected TextBox keywords;
        protected TalleLor.Controls.Validate Validate3;
        protected TextBox description;
        protected TalleLor.Controls.Validate Validate5;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on first load. Row commands rebind it themselves after a
            // change.
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            //将分类显示出来。
            PageHelpCategory.DataSource = new TalleLor.BLL.HelpCategory().GetList();
            PageHelpCategory.DataBind();
        }
        protected void Save_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        ///保存添加分类信息
        /// </summary>
        private void SaveData()
        {
            TalleLor.Model.HelpCategoryInfo helpcategory = new TalleLor.Model.HelpCategoryInfo();
            helpcategory.Name = CName.Text ;
            helpcategory.Icon = Icon.Text;
            // Convert.ToInt32 throws on a non-numeric sequence.
            helpcategory.Sequence = Convert.ToInt32(Sequence.Text);
            // The stored Location is the selected radio value. LoadData turns it back into an
            // index by subtracting 1.
            helpcategory.Location = Convert.ToInt32(Location.SelectedValue);
            helpcategory.keywords = keywords.Text;
            helpcategory.description = description.Text;
            string message = "";
            // EditId is 0 unless LoadData set it, so a form filled through "hedit" saves as an
            // update.
            if (Save.EditId == 0)
            {
                new TalleLor.BLL.HelpCategory().Add(helpcategory);
                message = "添加成功";
            }
            else
            {
                // The new object gets the edited Cid so Update targets the existing category.
                // Fields not set above keep their defaults.
                helpcategory.Cid = Save.EditId;
                new TalleLor.BLL.HelpCategory().Update(helpcategory);
                message = "修改成功";
            }
            // Confirm takes the admin back to HelpCategory.aspx after the message.
            Confirm(message, "HelpCategory.aspx");

        }
        /// <summary>
        ///加载
        /// </summary>
        private void LoadData(int cid)
        {
            TalleLor.Model.HelpCategoryInfo helpcategory = new TalleLor.BLL.HelpCategory().GetModel(cid);
            CName.Text = helpcategory.Name;
            Icon.Text = helpcategory.Icon;
            Sequence.Text = helpcategory.Sequence.ToString();
            // A stored Location of 1 selects index 0 and 2 selects index 1. This assumes the radio
            // items are in value order starting from 1.
            Location.SelectedIndex = helpcategory.Location - 1;
            keywords.Text = helpcategory.keywords;
            description.Text = helpcategory.description;
            // Recording the id here is what switches SaveData from adding to updating.
            Save.EditId = cid;
            Save.Text = "修改";
        }
        protected void PageHelpCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "Del":
                    new TalleLor.BLL.HelpCategory().Delete(Convert.ToInt32(e.CommandArgument));
                    InitData();
                    break;
                case "hedit":
                    LoadData(Convert.ToInt32(e.CommandArgument));
                    break;
                case "Up":
                    // The command name "Up" is passed through unchanged to Switch, which receives
                    // the direction as a string.
                    new TalleLor.BLL.HelpCategory().Switch(Convert.ToInt32(e.CommandArgument), e.CommandName);
                    InitData();
                    break;
                case "Down":
                    // Same as Up, with "Down" as the direction.
                    new TalleLor.BLL.HelpCategory().Switch(Convert.ToInt32(e.CommandArgument), e.CommandName);
                    InitData();
                    break;
            }
        }
        /// <summary>
        /// Holds the category of the row being bound. It is overwritten for each row.
        /// </summary>
        TalleLor.Model.HelpCategoryInfo hci;
        protected void PageHelpCategory_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows carry a HelpCategoryInfo. Header and footer rows are skipped.
            if (CheckItemType(e))
            {
                hci = (TalleLor.Model.HelpCategoryInfo)e.Row.DataItem;
                // Each button gets the category's Cid as its argument, which RowCommand converts
                // back to an int.
                SetLinkButton(e, "Del", "Del",hci.Cid.ToString());
                // Adds a confirmation prompt to the Del button before the postback.
                SetConfirm(e, "Del", "确定要删除吗？");
                SetLinkButton(e, "hedit", "hedit",hci.Cid.ToString());
                SetLinkButton(e, "Up", "Up",hci.Cid.ToString());
                SetLinkButton(e, "Down", "Down",hci.Cid.ToString());
            }
        }
    }
}
