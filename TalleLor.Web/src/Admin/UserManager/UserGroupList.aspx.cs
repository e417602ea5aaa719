/*
 * Manages user groups with a grid and one add/edit form. Each grid row gets image buttons for
 * IsDefault and AutoUpdate, plus edit and delete links, all carrying the GroupId. RowCommand loads
 * the group for the row and applies the command, then rebinds the grid every time. "UEdit" loads
 * the group into the form and stores its id in Save.EditId, which makes Save_Click update that
 * group instead of adding a new one. Choosing a group as default first calls UpdateByDefault.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Model;

namespace TalleLor.Web.Admin.UserManager
{
    using UserGroup = TalleLor.BLL.UserGroup;
    public class UserGroupList : AdminPage
    {
        /// <summary>
        /// One shared instance serves the row commands and the default change in Save_Click.
        /// </summary>
        UserGroup ug = new UserGroup();
        /// <summary>
        /// Holds the group being bound or commanded. Save_Click and LoadData use their own local
        /// variable instead.
        /// </summary>
        TalleLor.Model.UserGroupInfo ugi;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Controls.PageGrid PageUserGroup;
        protected TextBox Name;
        protected TalleLor.Controls.Validate Validate1;
        protected TextBox Discount;
        protected TalleLor.Controls.Validate Validate4;
        protected TextBox MoneyByIntegral;
        protected TalleLor.Controls.Validate Validate3;
        protected RadioButtonList AutoUpdate;
        protected TalleLor.Controls.HelpTip HelpTip1;
        protected TextBox Integral;
        protected TalleLor.Controls.Validate Validate2;
        protected TextBox Volume;
        protected TalleLor.Controls.Validate Validate6;
        protected TextBox Turnover;
        protected TalleLor.Controls.Validate Validate7;
        protected RadioButtonList IsDefault;
        protected TalleLor.Controls.HelpTip HelpTip2;
        protected TextBox Remarks;
        protected TalleLor.Controls.Validate Validate5;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            // An empty string is passed to GetList to list every group.
            PageUserGroup.DataSource = new UserGroup().GetList("");
            PageUserGroup.DataBind();
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // EditId 0 means a new group. Otherwise the stored group is reloaded so fields not on
            // the form keep their values.
            TalleLor.Model.UserGroupInfo ugi = Save.EditId == 0 ? new TalleLor.Model.UserGroupInfo() : new UserGroup().GetModel(Save.EditId);

            ugi.Name = GetStringTextBox(Name);
            // Discount is parsed with Convert.ToDecimal, which throws on non-numeric text.
            ugi.Discount = Convert.ToDecimal(Discount.Text);
            ugi.MoneyByIntegral = GetIntTextBox(MoneyByIntegral);
            // The value "1" means yes. Any other value gives false.
            ugi.AutoUpdate = AutoUpdate.SelectedValue == "1";
            ugi.Integral = GetIntTextBox(Integral);
            ugi.Volume = GetIntTextBox(Volume);
            ugi.Turnover = GetIntTextBox(Turnover);
            ugi.IsDefault = IsDefault.SelectedValue == "1";
            ugi.Remarks = GetStringTextBox(Remarks);

            // Runs before the save. For a new group EditId is still 0 here, so UpdateByDefault
            // gets 0 rather than the new group's id.
            if (ugi.IsDefault) ug.UpdateByDefault(Save.EditId);
            if (Save.EditId > 0)
            {
                new UserGroup().Update(ugi);
                Confirm("修改成功", "UserGroupList.aspx");
            }
            else
            {
                new UserGroup().Add(ugi);
                Confirm("添加成功", "UserGroupList.aspx");
            }
        }

        protected void PageUserGroup_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (CheckItemType(e))
            {
                ugi = (TalleLor.Model.UserGroupInfo)e.Row.DataItem;
                // The button's image shows the current state, and its argument is the group id
                // that RowCommand reads.
                SetImgButton(e, "IsDefault", ugi.IsDefault ? "../images/icon_yes.gif" : "../images/ico_no.gif", ugi.GroupId.ToString());
                SetImgButton(e, "AutoUpdate", ugi.AutoUpdate ? "../images/icon_yes.gif" : "../images/ico_no.gif", ugi.GroupId.ToString());
                SetLinkButton(e, "UEdit", "UEdit", ugi.GroupId.ToString());
                SetLinkButton(e, "Del", "Del", ugi.GroupId.ToString());
                // Asks for confirmation before a delete is posted back.
                SetConfirm(e, "Del", "确定要删除吗？");
            }
        }

        protected void PageUserGroup_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The group is loaded for every command, even though only "AutoUpdate" uses it.
            ugi = ug.GetModel(Convert.ToInt32(e.CommandArgument));
            switch (e.CommandName)
            {
                case "Del":
                    ug.Delete(Convert.ToInt32(e.CommandArgument));
                    break;
                case "IsDefault":
                    // Makes the clicked group the default through the business layer.
                    ug.UpdateByDefault(Convert.ToInt32(e.CommandArgument));
                    break;
                case "AutoUpdate":
                    // Flips the flag on the loaded group and saves the whole record.
                    ugi.AutoUpdate = !ugi.AutoUpdate;
                    ug.Update(ugi);
                    break;
                case "UEdit":
                    LoadData(Convert.ToInt32(e.CommandArgument));
                    break;
            }
            // The grid is rebound after every command so it shows the current state.
            InitData();
        }

       /// <summary>
       /// 加载数据
       /// </summary>
       /// <param name="groupId"></param>
        private void LoadData(int groupId)
        {
            TalleLor.Model.UserGroupInfo ugi = new UserGroup().GetModel(groupId);
            Name.Text = ugi.Name;
            Discount.Text = ugi.Discount.ToString();
            MoneyByIntegral.Text = ugi.MoneyByIntegral.ToString();
            // Index 0 stands for true and index 1 for false. The order of the items in the markup
            // must match this.
            AutoUpdate.SelectedIndex = ugi.AutoUpdate ? 0 : 1;
            Integral.Text = ugi.Integral.ToString();
            Volume.Text = ugi.Volume.ToString();
            Turnover.Text = ugi.Turnover.ToString();
            IsDefault.SelectedIndex = ugi.IsDefault ? 0 : 1;
            Remarks.Text = ugi.Remarks;
            // Stores the id so the next Save_Click updates this group.
            Save.EditId = ugi.GroupId;
        }

    }
}
