/*
 * Lists the installed themes and lets the admin choose the site theme. InitData reads the current
 * theme folder from the site config in lower case and binds the theme list. ItemDataBound shows
 * each theme's preview image, name and author, plus a link button marked as current when its
 * folder matches. ItemCommand saves the clicked folder as the theme, removes the "urlrewrite"
 * cache entry and binds the list again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using TalleLor.Config;
using TalleLor.Model;
using TalleLor.BLL;

namespace TalleLor.Web.Admin
{
    public class ThemesList : TalleLor.Web.Component.AdminPage
    {
        protected HtmlForm form1;
        protected TalleLor.Controls.PageDataList PageTheme;

        ThemeInfo ti;

        LinkButton lb;
        /// <summary>
        /// InitData sets this before binding, because ItemDataBound compares each folder against
        /// it. On a postback it is empty until ItemCommand calls InitData.
        /// </summary>
        private string currentTheme = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        void InitData()
        {
            currentTheme = SiteConfig.GetConfig().Theme.ToLower();
            PageTheme.DataSource = ThemeConfig.GetInfo();
            this.DataBind();
        }

        protected void PageTheme_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                ti = (ThemeInfo)e.Item.DataItem;
                lb = (LinkButton)e.Item.FindControl("SelectTheme");
                ((Image)e.Item.FindControl("ImageUrl")).ImageUrl = "../themes/" + ti.Folder + "/theme.gif";
                ((Literal)e.Item.FindControl("ThemeName")).Text = ti.Name;
                // Both sides are lower-cased, so folder "Default" matches a stored theme
                // "default".
                lb.Text = (ti.Folder.ToLower() == currentTheme) ? "<img src='images/icon_yes.gif' border='0' alt='当前使用的模板'/>" : "<img src='images/ico_no.gif' border='0' alt='设置为默认模板'/>";
                // The folder name is passed to ItemCommand as its argument.
                lb.CommandArgument = ti.Folder;
                ((Literal)e.Item.FindControl("Author")).Text = ti.Author;
            }
        }

        protected void PageTheme_ItemCommand(object source, DataListCommandEventArgs e)
        {
            TalleLor.Model.SiteConfigInfo info = TalleLor.Config.SiteConfig.GetConfig();
            info.Theme = e.CommandArgument.ToString();
            TalleLor.Config.SiteConfig.SetConfig(info);
            // Removes the cache entry stored under "urlrewrite", so the old entry is not reused
            // after the theme changes.
            Cache.Remove("urlrewrite");
            // Binds again so the current-theme marker moves to the new choice.
            InitData();
        }
    }
}
