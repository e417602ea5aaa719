/*
 * Lists the site's links in DLinkList on a first load, turning each row into a hyperlink built
 * from the link's title and URL. The output is cached for 600 seconds, so the list is read only
 * when the cache is refilled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default.Ascx
{
    [PartialCaching(600)]
    public class Links : ControlBase
    {
        LinkInfo linkInfo;
        protected DataList DLinkList;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            DLinkList.DataSource = new Link().GetList();
            DLinkList.DataBind();
        }

        protected void DLinkList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                linkInfo = (LinkInfo)e.Item.DataItem;
                // Unlike the help lists, this call passes a fifth argument, true.
                SetHyperLink(e, "LinkName", linkInfo.Title, linkInfo.URL,true);
            }
        }
    }
}
