/*
 * Combined sign-in and sign-up page. Registration rejects a name that already exists. Otherwise it
 * stores the new user with a hashed password, the name doubling as email and 20 starting points,
 * then signs them in. Login compares hashes, bumps the login count and timestamp, and signs the
 * user in.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default
{
    public partial class Reg : BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //SEO
                ShopInfo shop = BLL.Shop.GetShopInfo();
                // The title becomes the page's own title followed by the shop name, with the
                // shop's keywords and meta text.
                SetHeader(Header.Title + "-" + shop.ShopName, shop.ShopKeyword, shop.ShopMeta);
            }
        }
        #region 新注册会员
        protected void RegUser_Click(object sender, EventArgs e)
        {
            User uBll = new User();
            UserInfo uInfo = uBll.GetModel(UserName.Text);
            //判断是否存在相同的用户
            if (uInfo.UserId == 0)
            {
                uInfo.Name = UserName.Text;
                uInfo.PassWord = MD5.Encrypt(PassWord.Text);
                uInfo.Email = UserName.Text;
                uInfo.Integral = 20;
                new User().Add(uInfo);

                //写登录位置
                SetLoginInfo(new User().GetModel(UserName.Text));

                //转向会员中心
                MessageBox.ShowAndRedirect(this.Page, "注册成功", GetStringPara("returnurl"));
            }
            else
            {
                MessageBox.Show(this.Page, "用户名已被注册");
            }
        }
        #endregion

        #region 自动登录
        protected void Login_Click(object sender, EventArgs e)
        {
            User uBll = new User();
            UserInfo uInfo = uBll.GetModel(LUserName.Text);
            if (uInfo.UserId == 0)
            {
                MessageBox.Show(this.Page, "您输入的用户名不存在");
            }
            else
            {
                // Passwords are compared as hashes: the typed text goes through the same
                // MD5.Encrypt used at registration.
                if (MD5.Encrypt(LPassWord.Text) != uInfo.PassWord)
                {
                    MessageBox.Show(this.Page, "您输入的密码错误");
                }
                else
                {
                    uInfo.Logins = uInfo.Logins + 1;
                    uInfo.LastLogin = DateTime.Now;

                    SetLoginInfo(uInfo);
                    // returnurl is followed only when IsLocalUrl accepts it; otherwise the user
                    // lands on the site root.
                    Response.Redirect(Skin.Login.IsLocalUrl(GetStringPara("returnurl")) ? GetStringPara("returnurl") : "~/");
                }
            }
        }
        private void SetLoginInfo(UserInfo userInfo)
        {
            BLL.User.SetLoginInfo(userInfo);
        }
        #endregion

    }
}
