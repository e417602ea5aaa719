/*
 * Fills the user-center menu on a first load with the logged-in user's email, user group name and
 * integral value, all taken from the login info.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Model;
namespace TalleLor.Web.Themes.Default.UserCenter.Ascx
{
    public class UserMenu : ControlBase
    {
        protected Literal Email;
        protected Literal GroupName;
        protected Literal Integral;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }
        private void LoadData()
        {
            TalleLor.Model.UserInfo tempUserInfo = User.GetLoginInfo();
            Email.Text = tempUserInfo.Email;
            // The login info supplies GroupId; the group's name comes from a separate UserGroup
            // lookup.
            GroupName.Text = new UserGroup().GetModel(tempUserInfo.GroupId).Name;
            Integral.Text = tempUserInfo.Integral.ToString();
        }
    }
}
