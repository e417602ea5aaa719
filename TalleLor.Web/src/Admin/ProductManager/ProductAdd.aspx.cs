/*
 * Adds a new product or edits an existing one, depending on whether the pid query parameter is
 * positive. On first load InitData fills the form from the stored product and records its brand
 * and category ids. LoadCategory and LoadBrand then use those ids to preselect the matching
 * dropdown items, so InitData must run first. Save_Click reads every field back into a new
 * ProductsInfo. It then either updates the product with that id and returns to the list, or adds a
 * new product.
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
using TalleLor;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;
using TalleLor.Utility;
namespace TalleLor.Web.Admin.ProductManager
{
    /// <summary>
    /// ProductAdd 的摘要说明
    /// </summary>
    public partial class ProductAdd : AdminPage
    {
        #region 变量
        /// <summary>
        /// Set by InitData for an edited product and read by LoadBrand and LoadCategory to
        /// preselect items; both stay 0 when adding.
        /// </summary>
        int bid = 0;
        int cid = 0;
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitData();
                LoadCategory();
                LoadBrand();
            }
        }
        #endregion

        #region 初始化数据
        /// <summary>
        /// 载入品牌
        /// </summary>
        private void LoadBrand()
        {
            IList<BrandInfo> list = new Brand().GetList();
            foreach (BrandInfo bgi in list)
            {
                ListItem item = new ListItem(bgi.Name, bgi.BrandId.ToString());
                if (bgi.BrandId == bid) item.Selected = true;
                BrandId.Items.Add(item);
            }
            BrandId.DataBind();
        }
        /// <summary>
        /// 载入商品类别
        /// </summary>
        private void LoadCategory()
        {
            // Categories appear in the order GetListByOrder returns them, each as one item whose
            // value is its CategoryId.
            IList<CategoryInfo> list = new Category().GetListByOrder();
            foreach (CategoryInfo cgi in list)
            {
                ListItem item = new ListItem(cgi.Name, cgi.CategoryId.ToString());
                if (cgi.CategoryId == cid) item.Selected = true;
                CategoryId.Items.Add(item);
            }
            CategoryId.DataBind();
        }
        private void InitData()
        {
            int pid = GetIntPara("pid");//获得商品id

            if (pid > 0)
            {
                ProductsInfo pgi = new Products().GetModel(pid);//获得商品
                bid = pgi.BrandId;
                cid = pgi.CategoryId;
                // ReleaseType is restored by position but saved from SelectedValue, so the round
                // trip holds only when each item's value equals its index.
                ReleaseType.SelectedIndex = pgi.ReleaseType;
                Name.Text = pgi.Name;
                Number.Text = pgi.Number;
                Unit.Text = pgi.Unit;
                Weight.Text = pgi.Weight.ToString();
                CostPrice.Text = pgi.CostPrice.ToString();
                MarketPrice.Text = pgi.MarketPrice.ToString();
                SalePrice.Text = pgi.SalePrice.ToString();
                Stocks.Text = pgi.Stocks.ToString();
                Lowest.Text = pgi.Lowest.ToString();
                Highest.Text = pgi.Highest.ToString();
                Discount.Items[0].Selected = pgi.Discount;
                Point.Text = pgi.Point.ToString();
                // CategorySet positions 0 to 4 map to fixed flags, and Save_Click reads the same
                // positions, so the item order in the markup must match these indexes.
                CategorySet.Items[0].Selected = pgi.Shelve;
                CategorySet.Items[1].Selected = pgi.Latest;
                CategorySet.Items[2].Selected = pgi.Recommend;
                CategorySet.Items[3].Selected = pgi.Hotsale;
                CategorySet.Items[4].Selected = pgi.SpecialOffer;
                Keywords.Text = pgi.Keywords;
                ShortIntroduce.Text = pgi.ShortIntroduce;
                Introduce.Value = pgi.Introduce;
                SmallImages.Value = pgi.SmallImg;
                Save.EditId = GetIntPara("pid");
            }
        }
        #endregion

        #region 添加商品
        protected void Save_Click(object sender, EventArgs e)
        {

            ProductsInfo pgi = new ProductsInfo();
            pgi.CategoryId = Convert.ToInt32(CategoryId.SelectedValue);
            // An empty brand selection is stored as brand 0; the category has no such fallback and
            // needs a selected value.
            pgi.BrandId = BrandId.SelectedValue == "" ? 0 : Convert.ToInt32(BrandId.SelectedValue);
            pgi.ReleaseType = Convert.ToInt32(ReleaseType.SelectedValue);
            pgi.Name = Name.Text;
            pgi.Number = Number.Text;
            pgi.Unit = Unit.Text;
            // These conversions throw FormatException on empty or non-numeric text, before
            // anything is saved.
            pgi.Weight = Convert.ToDecimal(Weight.Text);
            pgi.CostPrice = Convert.ToDecimal(CostPrice.Text);
            pgi.MarketPrice = Convert.ToDecimal(MarketPrice.Text);
            pgi.SalePrice = Convert.ToDecimal(SalePrice.Text);
            pgi.Stocks = Convert.ToInt32(Stocks.Text);
            pgi.Lowest = Convert.ToInt32(Lowest.Text);
            pgi.Highest = Convert.ToInt32(Highest.Text);
            pgi.Discount = Discount.Items[0].Selected ? true : false;
            pgi.Point = Convert.ToInt32(Point.Text);
            pgi.Shelve = CategorySet.Items[0].Selected;
            pgi.Latest = CategorySet.Items[1].Selected;
            pgi.Recommend = CategorySet.Items[2].Selected;
            pgi.Hotsale = CategorySet.Items[3].Selected;
            pgi.SpecialOffer = CategorySet.Items[4].Selected;
            pgi.Keywords = Keywords.Text;
            pgi.ShortIntroduce = ShortIntroduce.Text;
            pgi.Introduce = Introduce.Value;
            pgi.SmallImg = SmallImages.Value;
            // The large image path comes from the small one by lowercasing it and dropping the
            // /small/ segment; for example, /Upload/Small/a.jpg becomes /upload/a.jpg. A path
            // without that segment is only lowercased.
            pgi.BigImg = SmallImages.Value.ToLower().Replace("/small/", "/");

            Products bll = new Products();
            // The same pid test as in InitData chooses update or add, so an edit keeps its
            // ProductId and the redirect passes the original query string back to ProductList.
            if (GetIntPara("pid") > 0)
            {
                pgi.ProductId = GetIntPara("pid");
                bll.Update(pgi);
                MessageBox.ShowAndRedirect(Page, "修改成功", "ProductList.aspx" + Request.Url.Query);
            }
            else
            {
                bll.Add(pgi);
                MessageBox.Show(Page, "添加成功");
            }
        }
        /// <summary>
        /// 生成小图地址
        /// </summary>
        /// <returns></returns>
        private string GetSmallImg()
        {
            string imgs;
            imgs = SmallImages.Value;
            // Entries are separated by '|', and each gets small/ inserted before its last path
            // segment; for example, up/a.jpg|up/b.jpg becomes up/small/a.jpg|up/small/b.jpg.
            string[] files = imgs.Split('|');
            for (int i = 0; i < files.Length; i++)
            {
                string[] pics = files[i].Split('/');
                files[i] = files[i].Replace(pics[pics.Length - 1], "small/" + pics[pics.Length - 1]);
            }
            return string.Join("|", files);
        }
        #endregion
    }
}
