/*
 * Shows one notice on the storefront. LoadData loads the full notice list, picks the one whose Nid
 * matches the "nid" query value, and uses that notice's title for the page title, keywords and
 * description. When nothing matches, an empty notice is used instead, so the markup can still read
 * noticeInfo.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
using TalleLor.BLL;

namespace TalleLor.Web.Themes.Default
{
    public class Notice : TalleLor.Web.Component.BasePage
    {
        protected TalleLor.Model.NoticeInfo noticeInfo;
        /// <summary>
        /// Holds the full list, so the markup can use every notice and not only the selected one.
        /// </summary>
        protected IList<TalleLor.Model.NoticeInfo> noticesInfo;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        void LoadData()
        {
            noticesInfo = new TalleLor.BLL.Notice().GetList("");
            // If several notices share nid the last one wins; if none match, no header is set and
            // an empty notice is shown.
            foreach (TalleLor.Model.NoticeInfo model in noticesInfo)
            {
                // The query value is read again on each pass of the loop.
                if (model.Nid == base.GetIntPara("nid"))
                {
                    noticeInfo = model;
                }
            }
            // The notice title fills all three header values: the title (with the shop name
            // added), the keywords and the description.
            if (noticeInfo != null)
                base.SetHeader(noticeInfo.Title + "-" + TalleLor.BLL.Shop.GetShopInfo().ShopName, noticeInfo.Title, noticeInfo.Title);
            else
                noticeInfo = new TalleLor.Model.NoticeInfo { Title = "", Content = "" };
        }
    }
}
