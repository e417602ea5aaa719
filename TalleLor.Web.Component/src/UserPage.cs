using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Model;
using TalleLor.BLL;
namespace TalleLor.Web.Component
{
    /// <summary>
    /// Summary description for UserPage
    /// </summary>
    public class UserPage : BasePage
    {
        protected UserInfo loginInfo;

        /// <summary>
        /// The login check runs before the base OnInit, so a visitor who is not logged in is
        /// redirected before any later page stage.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            Check();
            base.OnInit(e);
        }

        private void Check()
        {
            loginInfo = TalleLor.BLL.User.GetLoginInfo();
            // A UserId of 0 means no customer is logged in. The current raw URL is passed as
            // returnurl URL-encoded, so its own query string stays within that one parameter.
            if (loginInfo.UserId == 0)
            {
                // Redirect with endResponse true ends the request here, so the page code does not
                // run for anonymous visitors.
                Response.Redirect("~/reg.aspx?returnurl=" + HttpUtility.UrlEncode(Request.RawUrl));
            }
        }
    }
}
