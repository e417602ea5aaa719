/*
 * Supplies the header's data on every request, postbacks included: the cid and key query values,
 * the logged-in user, top-level categories and navigation entries. It also provides a logout
 * handler and a test for marking the current menu item.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default.Ascx
{
    public class Header : ControlBase
    {
        protected int cid = 0;
        protected string key = "";
        protected UserInfo userinfo;
        protected IList<CategoryInfo> categoryinfo;
        protected IList<NavInfo> navinfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            cid = GetIntPara("cid");
            key = GetStringPara("key");
            userinfo = User.GetLoginInfo();
            LoadData();
        }

        private void LoadData()
        {
            categoryinfo = new Category().GetListByParentId(0);
            navinfo = new Nav().GetNav();
        }

        protected void LoginOut_Click(object sender, EventArgs e)
        {
            User.LoginOut();
            Response.Redirect("/");
        }

        /// <summary>
        /// Makes a case-insensitive substring test of url against the current address. For example,
        /// a current address of "/Category-3-1.aspx" and a url of "category" give true. An empty
        /// url always gives true, because IndexOf of an empty string returns 0.
        /// </summary>
        protected Boolean MenuIsSelected(String url)
        {
            return GetUrl().ToLower().IndexOf(url.ToLower()) > -1;
        }
    }
}
