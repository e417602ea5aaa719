/*
 * Handles the admin login. It looks up the manager by the trimmed user name, then checks the
 * captcha, whether the user exists, and the MD5 of the entered password, in that order, and shows
 * the message of the first check that fails. On success the manager is passed to SetLoginInfo and
 * the browser is sent to index.html.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Utility;
using TalleLor.Model;
using TalleLor.BLL;

namespace TalleLor.Web.Admin
{
    public partial class Login : Component.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 管理员登录
        /// </summary>
        protected void LoginIn_Click(object sender, ImageClickEventArgs e)
        {
            // The lookup runs before the captcha check; an unknown user is recognised by Mid being
            // 0, so GetModel's result is used without a null check.
            ManagerInfo info = new Manager().GetModel(UserName.Text.Trim());
            if (!TalleLor.Components.WebBase.ValidateCodeBase.CheckCode(CheckCode.Text.Trim()))
            {
                base.Alert("验证码错误！");
            }
            else if (info.Mid == 0)
            {
                base.Alert("您输入的用户名不存在！");
            }
            else if (info.PassWord != MD5.Encrypt(UserPassword.Text))
            {
                // The password is hashed without trimming, unlike the user name, and compared with
                // the stored hash.
                base.Alert("您输入的密码错误！");
            }
            else
            {
                TalleLor.BLL.Manager.SetLoginInfo(info);
                Response.Redirect("index.html");
            }
        }
    }
}
