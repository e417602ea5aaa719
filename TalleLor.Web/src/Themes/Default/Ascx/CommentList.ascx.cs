/*
 * Shows a top-N comment list whose size comes from the IndexComment theme setting. Each row fills
 * its Content literal's format template with the encoded comment text, a masked email and a link
 * to the commented product's #C anchor.
 */
using System;
using System.Data;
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
    [PartialCaching(600, null, null, null, true)]
    public partial class CommentList : ControlBase
    {
        #region 评论列表
        private CommentInfo cInfo;
        private Literal lr;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }
        private void LoadData()
        {
            DCommentList.DataSource = new TalleLor.BLL.Comment().GetListByTop(Convert.ToInt32(ThemeConfig.GetValue("IndexComment")));
            DCommentList.DataBind();
        }
        protected void DCommentList_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                #region 评论列表
                cInfo = (CommentInfo)e.Item.DataItem;
                lr = (Literal)e.Item.FindControl("Content");
                lr.Text = string.Format(lr.Text, HttpUtility.HtmlEncode(cInfo.Content), HttpUtility.HtmlEncode(cInfo.Email.Substring(0, Math.Max(0, cInfo.Email.IndexOf("@")))) + "***", TalleLor.BLL.Products.GetLink(cInfo.ProductId) + "#C");
                #endregion
            }
        }
        #endregion
    }
}
