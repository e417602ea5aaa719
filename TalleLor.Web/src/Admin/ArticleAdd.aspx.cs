/*
 * Edits or creates an article. On first load it fills the category drop-down and fills the form
 * from the article named by the "Aid" query value. On save it copies the form into that stored
 * article, or into a new one when "Aid" is not above zero.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public partial class ArticleAdd : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            IList<ArticleCategoryInfo> hList = new BLL.ArticleCategory().GetList();

            // With no categories the article could not be given one, so the page sends the user to
            // the category page; Response.Redirect ends the response here.
            if (hList.Count == 0)
                Response.Redirect("ArticleCategory.aspx");

            foreach (ArticleCategoryInfo info in hList)
            {
                ListItem item = new ListItem(info.Name, info.Cid.ToString());
                // Preselects the category passed as "cid".
                if (GetIntPara("cid") == info.Cid)
                    item.Selected = true;
                Hcid.Items.Add(item);
            }
            Hcid.DataBind();
            ArticleInfo arInfo =  new Article().GetModel(GetIntPara("Aid"));
            HelpTitle.Text = arInfo.Title;
            KeyWords.Text=arInfo.KeyWords;
            Description.Text=arInfo.Description;
            // Location 1 maps to the first radio option and any other value to the second.
            Location.SelectedIndex=arInfo.Location==1? 0 : 1;
            Content.Value=arInfo.Content;
               

        }

        protected void Save_Click(object sender, EventArgs e)
        {

            ArticleInfo article = GetIntPara("Aid") > 0 ? new Article().GetModel(GetIntPara("Aid")) : new ArticleInfo();
            article.Cid = Convert.ToInt32(Hcid.SelectedValue);
            article.Title = HelpTitle.Text;
            article.KeyWords = KeyWords.Text;
            article.Description = Description.Text;
            article.Location = Convert.ToInt32(Location.SelectedValue);
            article.Content = Content.Value;

            // An update returns to the caller's "returnurl"; an add goes to the article list.
            if (GetIntPara("Aid") > 0)
            {
                new Article().Update(article);
                Confirm("修改成功", GetStringPara("returnurl"));
            }
            else
            {
                new Article().Add(article);
                Confirm("添加成功", "ArticleList.aspx");
            }

        }
    }
}
