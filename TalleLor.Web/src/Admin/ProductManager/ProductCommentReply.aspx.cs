/*
 * Shows one product comment, chosen by the "commentId" query value, with a link to its product,
 * and saves the administrator's reply to it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Utility;
using TalleLor.Controls;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin.ProductManager
{
    public partial class ProductCommentReply : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            CommentInfo comm=new Comment().GetModel(GetIntPara("commentId"));
            Comment.Text = comm.Content;
            JoinDate.Text = comm.JoinDate.ToString();
            Email.Text = comm.Email;
            Reply.Text = comm.Reply;
            IsIndex.Checked = comm.IsIndex;
            ProductsInfo p=new Products().GetModel(comm.ProductId);
            SetHyperLink(ProductName, p.Name, Products.GetLink(p.ProductId), true);
        }

        protected void Submit_Click(object sender, EventArgs e)
        {
            Comment comCom = new Comment();
            // Reloads the comment on submit, so only Reply, IsIndex and IsShow change.
            CommentInfo comm=comCom.GetModel(GetIntPara("commentId"));
            comm.Reply = Reply.Text;
            comm.IsIndex = IsIndex.Checked;
            // Replying also marks the comment as shown.
            comm.IsShow = true;
            comCom.Update(comm);
            // Request.Url.Query keeps its leading "?", so the original query string passes on:
            // "?commentId=7" gives "ProductComment.aspx?commentId=7".
            MessageBox.ShowAndRedirect(this.Page,"评论成功","ProductComment.aspx"+Request.Url.Query);
        }
    }
}
