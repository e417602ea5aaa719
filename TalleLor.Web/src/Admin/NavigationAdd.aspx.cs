/*
 * Adds or edits a navigation entry, choosing the mode by the "id" query value. In edit mode the
 * entry is loaded into the form, and on save it is reloaded so fields the form doesn't show keep
 * their stored values. The category drop-down fills Url and Name in the browser when an option is
 * picked.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public class NavigationAdd : AdminPage
    {
        private int id = 0;

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList Categorys;
        protected TalleLor.Controls.HelpTip HelpTip4;
        protected TextBox Name;
        protected TalleLor.Controls.Validate VSmtp;
        protected TextBox Url;
        protected TalleLor.Controls.Validate Vport;
        protected TextBox Sequence;
        protected TalleLor.Controls.Validate VSequence;
        protected RadioButtonList IsShow;
        protected TalleLor.Controls.HelpTip HelpTip3;
        protected RadioButtonList OpenNew;
        protected TalleLor.Controls.HelpTip HelpTip1;
        protected DropDownList Position;
        protected TalleLor.Controls.HelpTip HelpTip2;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request so Save_Click knows whether it is editing.
            id = GetIntPara("id");
            if (!IsPostBack)
            {
                InitData();
            }
        }

        private void InitData()
        {
            if (id > 0)
            {
                TalleLor.Model.NavInfo ninfo = new TalleLor.BLL.Nav().GetModel(id);
                Name.Text = ninfo.Name;
                Url.Text = ninfo.Url;
                Sequence.Text = ninfo.Sequence.ToString();
                // The stored numbers are matched to the radio values through their string form.
                IsShow.SelectedValue = ninfo.IsShow.ToString();
                OpenNew.SelectedValue = ninfo.OpenNew.ToString();
                Position.SelectedValue = ninfo.Position;
            }
            // The categories are filled whether or not an entry is being edited.
            TalleLor.BLL.Category.SetDropDownList(Categorys);
            // In the browser, picking a category copies its value into Url with the first "~/"
            // removed, and its text into Name with the first full-width space removed.
            Categorys.Attributes.Add("onchange", Url.ClientID + ".value=this.value.replace('~/','');" + Name.ClientID + ".value=this.options[this.selectedIndex].text.replace('　','');");
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // When editing, the stored entry is reloaded so fields not on the form keep their
            // values. When adding, a blank object is used.
            TalleLor.Model.NavInfo ninfo = id > 0 ? new TalleLor.BLL.Nav().GetModel(id) : new TalleLor.Model.NavInfo();
            ninfo.Name = Name.Text;
            ninfo.Url = Url.Text;
            // Convert.ToInt32 throws on a non-numeric sequence.
            ninfo.Sequence = Convert.ToInt32(Sequence.Text);
            ninfo.IsShow = Convert.ToInt32(IsShow.SelectedValue);
            ninfo.OpenNew = Convert.ToInt32(OpenNew.SelectedValue);
            ninfo.Position = Position.SelectedValue;
            // Ctype is always reset to an empty string, in both add and edit mode.
            ninfo.Ctype = "";
            if (id > 0)
            {
                new TalleLor.BLL.Nav().Update(ninfo);
            }
            else
            {
                new TalleLor.BLL.Nav().Add(ninfo);
            }
            // The page shows a message and stays in place, so the same id stays in the query
            // string for further saves.
            Utility.MessageBox.Show(this.Page, "保存成功");
        }
    }
}
