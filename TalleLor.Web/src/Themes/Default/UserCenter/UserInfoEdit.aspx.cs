/*
 * Edits the logged-in user's profile. On a first load the form is filled from a freshly loaded
 * user record. Save_Click loads the record again, copies the ten form values onto it and updates
 * it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Utility;

namespace TalleLor.Web.Themes.Default.UserCenter
{
    public class UserInfoEdit : UserPage
    {
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.UserCenter.Ascx.UserMenu UserMenu2;
        protected TextBox RealName;
        protected TextBox Question;
        protected TextBox Answer;
        protected RadioButtonList Sex;
        protected TextBox Birthday;
        protected TextBox PostCode;
        protected TextBox Address;
        protected TextBox Phone;
        protected TextBox Mobile;
        protected TextBox QQ;
        protected Button Save;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }
        private void LoadData()
        {
            TalleLor.Model.UserInfo userinfo = new User().GetModel(loginInfo.UserId);
            RealName.Text = userinfo.RealName;
            Question.Text = userinfo.Question;
            Answer.Text = userinfo.Answer;
            // Sex is stored as the index of the radio item, so 0 selects the first option. An
            // index outside the list makes the ListControl throw ArgumentOutOfRangeException.
            Sex.SelectedIndex = userinfo.Sex;
            Birthday.Text = userinfo.Birthday;
            PostCode.Text = userinfo.PostCode;
            Address.Text = userinfo.Address;
            Phone.Text = userinfo.Phone;
            Mobile.Text = userinfo.Mobile;
            QQ.Text = userinfo.QQ;
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            User bUser=new User();
            // Loading the stored record first keeps every field the form does not show, such as
            // the password, unchanged when Update writes it back.
            TalleLor.Model.UserInfo userinfo = bUser.GetModel(loginInfo.UserId);
            userinfo.RealName = RealName.Text;
            userinfo.Question=Question.Text;
            userinfo.Answer = Answer.Text;
            // The selected radio index is saved as it is; if nothing is selected, -1 is stored.
            userinfo.Sex = Sex.SelectedIndex;
            userinfo.Birthday = Birthday.Text;
            userinfo.PostCode=PostCode.Text;
            userinfo.Address=Address.Text;
            userinfo.Phone = Phone.Text;
            userinfo.Mobile = Mobile.Text;
            userinfo.QQ = QQ.Text;
            bUser.Update(userinfo);
            MessageBox.Show(this.Page, "信息修改成功");
        }
    }
}
