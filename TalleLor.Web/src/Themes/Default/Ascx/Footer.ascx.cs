/*
 * Renders the site footer. On a first load it binds all help categories to HelpCategoryList, and
 * each category row binds its own nested list of help-title links. It then sets the footer text
 * from the shop info and appends a literal holding the customer-service code. PartialCaching(600)
 * caches the rendered output for 600 seconds, so Page_Load and the bind handlers run only when
 * that cache is refilled.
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
using TalleLor.Config;

namespace TalleLor.Web.Themes.Default.Ascx
{
    [PartialCaching(600)]
    public class Footer : ControlBase
    {
        /// <summary>
        /// Scratch fields reused by every item-bound call; each holds only the row currently being
        /// bound.
        /// </summary>
        DataList dl;
        HelpCategoryInfo hci;
        HelpInfo hp;
        protected DataList HelpCategoryList;
        protected Literal FooterInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            IList<HelpCategoryInfo> hc = new HelpCategory().GetList();
            HelpCategoryList.DataSource = hc;
            HelpCategoryList.DataBind();
            FooterInfo.Text = Shop.GetShopInfo().Footer;
            Literal control = new Literal();
            control.Text = CustomServiceConfig.GetConfig().ServiceCode;
            this.Controls.Add(control);
        }

        protected void HelpList_ItemDataBound(Object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                hci = (HelpCategoryInfo)e.Item.DataItem;
                SetLiteral(e, "CategoryHelp", hci.Name);
                dl = (DataList)e.Item.FindControl("HelpList");
                dl.DataSource = new BLL.Help().GetList(hci.Cid);
                // The handler is attached before DataBind so that the nested rows raise it. Each
                // category row has its own HelpList, so the handler is attached once per list.
                dl.ItemDataBound += new DataListItemEventHandler(dl_ItemDataBound);
                dl.DataBind();
            }
        }

        void dl_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                hp = (HelpInfo)e.Item.DataItem;
                SetHyperLink(e, "HelpListTitle", hp.Title, BLL.Help.GetLink(hp.Hid));
            }
        }
    }
}
