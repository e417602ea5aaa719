/*
 * Fetches articles on every request, postbacks included, by passing pagesize to the article
 * business layer, and keeps them in a protected field that the control's markup can read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default.Ascx
{
    public partial class ArticleList : ControlBase
    {
        protected IList<ArticleInfo> articleinfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            articleinfo = new TalleLor.BLL.Article().GetList(pagesize);

        }


    }
}
