/*
 * Lists product comments, with filters for category, brand, product name and product number and
 * with paging. Filter state travels in the URL. Search redirects to page 1 with the current
 * values. On the first load LoadBrand and LoadCategory fill the drop-downs and preselect them from
 * the query, and InitData then reads them back for Comment.GetListSearch. Each row links to
 * ProductCommentReply.aspx with the same filters plus its comment id, and the row matching the
 * commentId query parameter is highlighted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
using TalleLor.BLL;
namespace TalleLor.Web.Admin.ProductManager
{
    public partial class ProductComment : TalleLor.Web.Component.AdminPage
    {
        private int page=0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // page is read on every request, unlike the filters, so a delete postback rebinds the
            // same page.
            page = base.GetIntPara("page");
            if (!IsPostBack)
            {
                LoadBrand();
                LoadCategory();
                InitData();
            }
        }

        private void LoadBrand()
        { 
            // The query key is "bandId", matching what Search_Click, the pager and the reply link
            // write.
            int brandId=base.GetIntPara("bandId");
            IList<TalleLor.Model.BrandInfo> bif = new TalleLor.BLL.Brand().GetList();
            // The "全部" (all) item with value 0 comes first, so the list defaults to 0 when no
            // brand id matches.
            BrandId.Items.Add(new ListItem("全部", "0"));
            ListItem li = null;
            foreach (TalleLor.Model.BrandInfo cif in bif)
            {
                li = new ListItem(cif.Name, cif.BrandId.ToString());
                if (cif.BrandId == brandId)
                    li.Selected = true;
                BrandId.Items.Add(li);
            }
            BrandId.DataBind();
        }

        private void LoadCategory()
        { 
            int categoryId=base.GetIntPara("CategoryId");
            IList<CategoryInfo> cif = new TalleLor.BLL.Category().GetListByOrder();
            // As with brands, value 0 is the all entry and is selected when no CategoryId matches.
            CategoryId.Items.Add(new ListItem("全部", "0"));
            ListItem li = null;
            foreach (CategoryInfo c in cif)
            {
                li = new ListItem(c.Name, c.CategoryId.ToString());
                if(c.CategoryId==categoryId)
                    li.Selected=true;
                CategoryId.Items.Add(li);
            }
            CategoryId.DataBind();
        }

        private void InitData()
        {
            // InitData also runs on delete postbacks, where these lines replace any typed text
            // with the query values.
            ProductName.Text= base.GetStringPara("productName");
            ProductNumber.Text= base.GetStringPara("ProductNumber");
            int totalCount=0;
            // Name and number are trimmed and the drop-down values are converted to int; 0 is the
            // all entry.
            PageComment.DataSource = new Comment().GetListSearch(ProductName.Text.Trim(), ProductNumber.Text.Trim(), Convert.ToInt32(CategoryId.SelectedValue), Convert.ToInt32(BrandId.SelectedValue),page, PageComment.PageSize, ref totalCount);
            // A ListControl's Text returns its SelectedValue, so the pager URL carries ids rather
            // than display names.
            PageComment.Pagination(totalCount, page, "ProductComment.aspx?page={0}&categoryId=" + CategoryId.Text + "&bandId=" + BrandId.Text + "&productName=" + ProductName.Text+"&productNumber="+ProductNumber.Text);
            PageComment.DataBind();
        }

        protected void Search_Click(object sender, EventArgs e)
        {
            // The redirect moves all filters into the URL and restarts at page 1; the new request
            // rebuilds the page from the query.
            Response.Redirect("ProductComment.aspx?page=1&categoryId=" + CategoryId.Text + "&bandId=" + BrandId.Text + "&productName=" + ProductName.Text + "&productNumber=" + ProductNumber.Text);
        }

        CommentInfo commentInfo = null;

        protected void PageComment_RowDataBound(object sender, GridViewRowEventArgs e)
        { 
            if(base.CheckItemType(e))
            {
                commentInfo = (CommentInfo)e.Row.DataItem;
                HyperLink hl = (HyperLink)e.Row.FindControl("Reply");
                hl.NavigateUrl = "ProductCommentReply.aspx?page="+page+"&categoryId=" + CategoryId.Text + "&bandId=" + BrandId.Text + "&productName=" + ProductName.Text + "&productNumber=" + ProductNumber.Text + "&commentId=" + commentInfo.CommentId;

                // IsShow true shows "已回复" (replied); otherwise a red "未回复" (not replied) label is
                // shown.
                if (commentInfo.IsShow)
                {
                    hl.Text = ("已回复");
                }
                else
                {
                    hl.Text=("<font color=red>未回复</font>");
                }
                // Highlights the comment whose id came back in the query, e.g. after returning
                // from the reply page.
                if (commentInfo.CommentId == base.GetIntPara("commentId"))
                    e.Row.Attributes["style"] = "background-color:#999";
            }
        }

        protected void PageComment_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // CommandName is not checked, so any row command deletes the comment named by its
            // argument.
            new Comment().Delete(Convert.ToInt32(e.CommandArgument));
            InitData();
        }   
    }
}
