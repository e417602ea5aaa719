/*
 * Edits a help entry or adds a new one. On the first GET, InitData loads the help categories into
 * the drop-down, preselects the one named by "cid", and redirects to HelpCategory.aspx when there
 * are none. It then fills the fields from the entry named by "hid". Save_Click builds a HelpInfo
 * from the form. A positive hid updates that entry and sends the user to the "returnurl" value;
 * otherwise a new entry is added and the user goes to HelpCategory.aspx.
 */
using System;
using System.Collections.Generic;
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
    public class HelpAdd : TalleLor.Web.Component.AdminPage
    {
        protected HtmlForm form1;
        protected LinkButton AddClass;
        protected HtmlInputHidden funcParam;
        protected DropDownList Hcid;
        protected TextBox HelpTitle;
        protected TalleLor.Controls.Validate Validate1;
        protected TextBox KeyWords;
        protected TalleLor.Controls.Validate Validate2;
        protected TextBox Description;
        protected TalleLor.Controls.Validate Validate3;
        protected RadioButtonList Location;
        protected FredCK.FCKeditorV2.FCKeditor Content;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        void InitData()
        {
            IList<HelpCategoryInfo> infos = new TalleLor.BLL.HelpCategory().GetList();
            // Response.Redirect(string) ends the response, so the loop below is not reached when
            // the list is empty.
            if (infos.Count == 0) Response.Redirect("HelpCategory.aspx");
            ListItem li;
            foreach (HelpCategoryInfo model in infos)
            {
                li = new ListItem(model.Name, model.Cid.ToString());
                if (base.GetIntPara("cid") == model.Cid) li.Selected = true;
                Hcid.Items.Add(li);
            }
            Hcid.DataBind();
            TalleLor.Model.HelpInfo info = new TalleLor.BLL.Help().GetModel(GetIntPara("hid"));
            HelpTitle.Text = info.Title;
            KeyWords.Text = info.KeyWords;
            Description.Text = info.Description;
            // A stored Location of 1 selects the first radio item and any other value selects the
            // second; for example, 2 selects index 1. Save_Click stores the selected item's value,
            // not its index.
            Location.SelectedIndex = (info.Location == 1) ? 0 : 1;
            Content.Value = info.Content;
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            TalleLor.Model.HelpInfo info = new TalleLor.Model.HelpInfo();
            // The category comes from the drop-down value, which holds the category's Cid.
            info.Cid = Convert.ToInt32(Hcid.SelectedValue);
            info.Title = HelpTitle.Text;
            info.KeyWords = KeyWords.Text;
            info.Description = Description.Text;
            info.Location = Convert.ToInt32(Location.SelectedValue);
            info.Content = Content.Value;
            if (base.GetIntPara("hid") > 0)
            {

                // hid is read from the query string again, because this page keeps no field for it
                // between requests.
                info.Hid = base.GetIntPara("hid");
                new TalleLor.BLL.Help().Update(info);
                base.Confirm("修改成功", base.GetStringPara("returnurl"));
            }
            else
            {
                new TalleLor.BLL.Help().Add(info);
                base.Confirm("添加成功", "HelpCategory.aspx");
            }
        }
    }
}
