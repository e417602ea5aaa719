/*
 * Product detail page. It loads the product by the pid query value, records it among recently
 * viewed products, binds its comments and sets the page title, keywords and description. It also
 * accepts new comments, guarded by a verification code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default
{
    public partial class Product : BasePage
    {
        private int pid = 0;
        protected ProductsInfo productsinfo;
        protected string navigation = "";
        #region 页事件
        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, postbacks included, because AddComment_Click runs after
            // Page_Load and needs the product id.
            pid = GetIntPara("pid");
            if (!IsPostBack)
            {
                LoadData();
                LoadComment();
                // Seo must come after LoadData, which fills productsinfo.
                Seo();
            }
        }
        private void Seo()
        {
            SetHeader(productsinfo.Name + "-" + TalleLor.BLL.Shop.GetShopInfo().ShopName, productsinfo.Keywords, productsinfo.ShortIntroduce);
        }
        /// <summary>
        /// 评论列表
        /// </summary>
        private void LoadComment()
        {
            DCommentList.DataSource = new Comment().GetListByProduct(pid);
            DCommentList.DataBind();
        }
        private void LoadData()
        {
            productsinfo = new Products().GetModel(pid);
            navigation = BLL.Category.GetNavigation(productsinfo.CategoryId);
            Products.AddRecently(productsinfo);
        }
        #endregion

        #region 添加评论
        protected void AddComment_Click(object sender, EventArgs e)
        {
            //判断验证码是否正确
            if (!TalleLor.Components.WebBase.ValidateCodeBase.CheckCode(Code.Text))
            {
                MessageBox.Show(this.Page, "验证码错误！");
                return;
            }
            CommentInfo comment = new CommentInfo();
            comment.ProductId = pid;
            comment.Content = Content.Text;
            comment.Email = Email.Text;
            new Comment().Add(comment);
            // The redirect target is the product's own link, built from pid.
            MessageBox.ShowAndRedirect(this.Page, "评论添加成功", BLL.Products.GetLink(pid));
        }
        #endregion

        #region 评论列表
        private CommentInfo commentInfo;
        private Literal lr;

        protected void DCommentList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                #region 评论列表
                commentInfo = (CommentInfo)e.Item.DataItem;
                lr = (Literal)e.Item.FindControl("Email");
                lr.Text = string.Format(lr.Text, HttpUtility.HtmlEncode(commentInfo.Email.Substring(0, Math.Max(0, commentInfo.Email.IndexOf("@")))) + "***", commentInfo.JoinDate);
                lr = (Literal)e.Item.FindControl("Content");
                lr.Text = HttpUtility.HtmlEncode(commentInfo.Content);
                lr = (Literal)e.Item.FindControl("Reply");
                // An empty reply hides the Reply literal; otherwise its template's {0} receives
                // the reply text as stored.
                if (commentInfo.Reply == "")
                    lr.Visible = false;
                if (commentInfo.Reply != "")
                    lr.Text = string.Format(lr.Text, commentInfo.Reply);
                #endregion
            }
        }
        #endregion
    }
}
