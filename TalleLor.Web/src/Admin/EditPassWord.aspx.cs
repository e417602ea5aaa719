/*
 * Lets the logged-in administrator change their user name and password. The name is shown on first
 * load. Save_Click checks that the new password and its confirmation match, then reloads the
 * manager record and compares its stored hash with the MD5 of the old password. Only when that
 * matches does it write the new hash and name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Utility;
using TalleLor.Model;

namespace TalleLor.Web.Admin
{
    /// <summary>
    ///修改管理员密码。
    /// </summary>
    public class EditPassWord : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox ManagerName;
        protected TalleLor.Controls.Validate Validate3;
        protected TextBox OldPassWord;
        protected TalleLor.Controls.Validate VOldPassWord;
        protected TextBox NewPassWord;
        protected TalleLor.Controls.Validate Validate1;
        protected TextBox ConfirmNewPassWord;
        protected TalleLor.Controls.Validate Validate2;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The name is filled only on first load, so an edited name survives the postback.
            if (!IsPostBack) LoadData();
        }

        private void LoadData()
        {
            ManagerInfo oInfo = TalleLor.BLL.Manager.GetLoginInfo();
            ManagerName.Text = oInfo.UserName;
        }

        protected void Save_Click(object sender, System.EventArgs e)
        {
            // This check runs before any database access, so a mismatch never loads or changes the
            // record.
            if (NewPassWord.Text != ConfirmNewPassWord.Text)
            {
                MessageBox.Show(this.Page, "新密码和确认新密码不一致,请重新输入");
                return;
            }

            //验证输入的就密码，是否正确
            ManagerInfo oInfo = new Manager().GetModel(Manager.GetLoginInfo().Mid);
            // The update runs only for a positive Mid. Otherwise the method ends without a
            // message.
            if (oInfo.Mid > 0)
            {

                // Passwords are stored as MD5 hashes, so the typed old password is hashed before
                // the comparison.
                if (oInfo.PassWord != MD5.Encrypt(OldPassWord.Text))
                {
                    MessageBox.Show(this.Page, "旧密码输入错误");
                    return;
                }

                //验证完成，开始更新
                oInfo.PassWord = MD5.Encrypt(NewPassWord.Text);
                oInfo.UserName = ManagerName.Text;
                // The name and the password hash are saved in one Update call.
                new Manager().Update(oInfo);

                MessageBox.Show(this.Page, "修改成功,下次登陆使用新的用户名密码");
            }
        }
    }
}
