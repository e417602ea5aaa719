/*
 * Adds attributes to the category named by the "cid" query value and lists that category's
 * attributes. Each save creates one attribute and one item under it, then rebinds the list.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using TalleLor.Utility;
using TalleLor.Controls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin.ProductManager
{
    public partial class AttributeAdd : AdminPage
    {
        int cid = 0;
        int aid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, postbacks included, because Save_Click needs cid for the new
            // attribute.
            cid = GetIntPara("cid");
            aid = GetIntPara("aid");
            if (!IsPostBack)
                LoadData();
        }

        /// <summary>
        /// Lists the category's attributes.
        /// </summary>
        private void LoadData()
        {
            PageAttribute.DataSource = new TalleLor.BLL.Attributes().GetList(cid);
            PageAttribute.DataBind();
        }

        /// <summary>
        /// Adds an attribute to the category, with its item.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            AttributesInfo info = new AttributesInfo();
            info.CategoryId = cid;
            info.Name = Name.Text;
            // Only the value "1" counts as allowed; anything else gives false.
            info.AllowSearch = AllowSearch.SelectedValue == "1";
            info.AllowUser = AllowUser.SelectedValue == "1";
            AttributeItemsInfo item = new AttributeItemsInfo();
            // The attribute must be added first, because Add returns its new id, which links the
            // item to it.
            item.AttributeId = new TalleLor.BLL.Attributes().Add(info);
            item.ItemName = ItemName.Text;
            new TalleLor.BLL.AttributeItems().Add(item);
            LoadData();
        }
    }
}
