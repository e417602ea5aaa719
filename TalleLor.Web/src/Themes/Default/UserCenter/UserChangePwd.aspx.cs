/*
 * Changes the logged-in user's password. Save_Click reloads the user record and compares the
 * stored password with MD5.Encrypt of the old entry. It then checks that the new and confirm
 * entries match, stores the encrypted new password, and shows a message for each outcome.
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
    public class UserChangePwd : UserPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.UserCenter.Ascx.UserMenu UserMenu2;
        protected TextBox OldPws;
        protected RequiredFieldValidator ROldPws;
        protected TextBox NewPws;
        protected RequiredFieldValidator RNewPws;
        protected TextBox ConfirmPws;
        protected RequiredFieldValidator RConfirmPws;
        protected CompareValidator CPws;
        protected Button Save;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            TalleLor.Model.UserInfo userinfo = new User().GetModel(loginInfo.UserId);
            // The old-password check comes first, so the mismatch message appears only once the
            // old password is correct.
            if (userinfo.PassWord == MD5.Encrypt(OldPws.Text))
            {
                if (NewPws.Text == ConfirmPws.Text)
                {
                    // Stored in the same MD5.Encrypt form used for the comparison above, so a
                    // later change can match it.
                    userinfo.PassWord = MD5.Encrypt(NewPws.Text);
                    new User().Update(userinfo);
                    MessageBox.Show(this.Page, "密码修改成功！");
                }
                else
                {
                    MessageBox.Show(this.Page, "两次输入密码不一致！");
                }
            }
            else
            {
                MessageBox.Show(this.Page, "旧密码输入错误！");
            }
        }
    }
}
