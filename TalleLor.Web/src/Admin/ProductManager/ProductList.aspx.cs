/*
 * Lists products with filters for category, brand, state and search text, with paged results,
 * per-row flag toggles, stock edits and a bulk action on checked rows. On first load the filter
 * drop-downs are filled and preselected from the query string. LoadData then reads the filters
 * back from those controls, so the Load* calls must run before it. Row commands and the bulk
 * action change products and then call LoadData again to rebind.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;

using TalleLor.Utility;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin.ProductManager
{
    public partial class ProductList : AdminPage
    {
        int page = 0;
        string pageUrl = "";
        int cid = 0;
        int bid = 0;
        int states = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                page = GetIntPara("page");
                LoadBrand();
                LoadCategory();
                LoadStates();
                LoadData();

            }
        }


        private void LoadStates()
        {
            states = GetIntPara("states");

            // Each item value is parsed as an integer, so every State option needs a numeric
            // value.
            foreach (ListItem item in State.Items)
            {
                if (Convert.ToInt32(item.Value) == states)
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// 品牌列表
        /// </summary>
        private void LoadBrand()
        {
            bid = GetIntPara("bandId");
            IList<BrandInfo> bList = new Brand().GetList();
            // The "0" entry means no brand filter and is added before the real brands; the query
            // key read here is "bandId".
            BrandId.Items.Add(new ListItem("所有品牌", "0"));

            foreach (BrandInfo bInfo in bList)
            {
                ListItem item = new ListItem(bInfo.Name, bInfo.BrandId.ToString());
                if (bInfo.BrandId == bid)
                    item.Selected = true;
                BrandId.Items.Add(item);
            }
            BrandId.DataBind();
        }

        /// <summary>
        /// 所有分类
        /// </summary>
        private void LoadCategory()
        {
            cid = GetIntPara("CategoryId");
            IList<CategoryInfo> cList = new Category().GetListByOrder();
            CategoryId.Items.Add(new ListItem("所有类别", "0"));
            foreach (CategoryInfo info in cList)
            {
                ListItem item = new ListItem(info.Name, info.CategoryId.ToString());
                if (info.CategoryId == cid)
                    item.Selected = true;
                CategoryId.Items.Add(item);
            }
            CategoryId.DataBind();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void LoadData()
        {
            // The filters come from the drop-downs, not the query, so a postback uses whatever the
            // user has selected.
            cid = Convert.ToInt32(CategoryId.SelectedValue);
            bid = Convert.ToInt32(BrandId.SelectedValue);
            states = Convert.ToInt32(State.SelectedValue);

            // On first load the search text comes from the URL-decoded "SearchKey" value; on
            // postbacks the text box keeps what was typed.
            if (!IsPostBack)
                SearchKey.Text = Server.UrlDecode(GetStringPara("SearchKey"));

            pageUrl = "ProductList.aspx?page={0}&CategoryId={1}&bandId={2}&states={3}&searchKey={4}";
            int count = 0;
            IList<ProductsInfo> pList = new Products().GetList(SearchKey.Text.Trim(), page, PageProducts.PageSize, cid, bid, states, out count);
            PageProducts.DataSource =pList;
            // "{0}" is passed as the first format argument so that the page placeholder survives
            // for Pagination to fill. For example, cid 3, bid 0, states 1 and search "abc" give
            // "ProductList.aspx?page={0}&CategoryId=3&bandId=0&states=1&searchKey=abc".
            PageProducts.Pagination(count, page, string.Format(pageUrl, "{0}", cid, bid, states, SearchKey.Text));
            PageProducts.DataBind();
        }

        ProductsInfo pdi;

        protected void PageProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (CheckItemType(e))
            {
                pdi = (ProductsInfo)e.Row.DataItem;
                // The edit link carries the current filters and page so the edit page can lead
                // back to the same view.
                SetHyperLink(e, "Edit", "ProductAdd.aspx?pid=" + pdi.ProductId + "&CategoryId=" + cid + "&bandId=" + bid + "&page=" + GetIntPara("page") + "&states=" + states + "&searchkey=" + Server.UrlEncode(SearchKey.Text));
                // The row whose id equals the "pid" query value is shaded grey.
                if (pdi.ProductId == GetIntPara("pid"))
                    e.Row.Attributes["style"] = "background-color:#999";
            }
        }

        protected void PageProducts_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Del")
            {
                new BLL.Products().Delete(Convert.ToInt32(e.CommandArgument));

            }
            else
            {
                // A command not listed below still loads and saves the product unchanged.
                ProductsInfo p = new Products().GetModel(Convert.ToInt32(e.CommandArgument));
                switch (e.CommandName)
                {
                    case "Shelve":
                        p.Shelve = !p.Shelve;
                        break;
                    case "Latest":
                        p.Latest = !p.Latest;
                        break;
                    case "Recommend":
                        p.Recommend = !p.Recommend;
                        break;
                    case "Hotsale":
                        p.Hotsale = !p.Hotsale;
                        break;
                    case "SpecialOffer":
                        p.SpecialOffer = !p.SpecialOffer;
                        break;
                    case "Discount":
                        p.Discount = !p.Discount;
                        break;
                    case "SaveStocks":
                        // The button's parent holds the row's Stocks text box, whose text is
                        // parsed as the new stock count.
                        p.Stocks = Convert.ToInt32(((TextBox)((Button)e.CommandSource).Parent.FindControl("Stocks")).Text);
                        break;
                }
                new BLL.Products().Update(p);
            }
            LoadData();
        }

        protected void Search_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // An empty selection in the bulk action list does nothing.
            if (ProductState.SelectedValue == "")
                return;
            string productIds = GetSelectProductId();
            if (ProductState.SelectedValue == "del")
            {
                new BLL.Products().Delete(productIds);
            }
            else
            {
                string state = GetState(ProductState.SelectedValue);
                string[] info = state.Split(',');
                // GetState turns the chosen option into a field and a value: "not_hotsale" gives
                // "hotsale,0", passed as "hotsale" and 0.
                new BLL.Products().Update(productIds, info[0], Convert.ToInt32(info[1]));
            }
            LoadData();
        }

        private string GetSelectProductId()
        {
            string selectId = "";
            CheckBox check;
            foreach (GridViewRow row in PageProducts.Rows)
            {
                check = (CheckBox)row.FindControl("ItemCheckBox");
                if (check.Checked)
                {
                    // Builds a comma-separated list from the grid's data keys; checked rows with
                    // keys 5 and 9 give "5,9", and no checked rows give "".
                    selectId += PageProducts.DataKeys[row.DataItemIndex].Value.ToString() + ",";
                }
            }
            return selectId.Length > 0 ? selectId.Substring(0, selectId.Length - 1) : "";
        }

        private string GetState(string s)
        {
            string re = "";
            if (s == "")
                return "";

            Hashtable hash = new Hashtable();
            hash["shelve"] = "not_shelve|shelve";
            hash["latest"] = "not_latest|latest";
            hash["recommend"] = "not_recommend|recommend";
            hash["hotsale"] = "not_hotsale|hotsale";
            hash["specialoffer"] = "not_specialoffer|specialoffer";
            hash["discount"] = "not_discount|discount";

            // Each value lists the clear option first and the set option second, so the exact
            // match's position becomes the value. For example, "shelve" is index 1 of
            // "not_shelve|shelve" and returns "shelve,1". The substring test only narrows the
            // entries, and re stays "" when no part matches exactly.
            foreach (DictionaryEntry item in hash)
            {
                if (item.Value.ToString().ToLower().IndexOf(s.ToLower()) != -1)
                {
                    string[] st = item.Value.ToString().Split('|');
                    for (int i = 0; i < st.Length; i++)
                    {
                        if (s.ToLower() == st[i])
                        {
                            re = item.Key.ToString() + "," + i;
                        }
                    }

                }
            }
            return re;
        }
    }
}
