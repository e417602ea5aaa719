/*
 * Lists article categories in a grid and edits them through one form that handles both adding and
 * updating. Page_Load binds the grid only on the first request. Row commands delete a category,
 * move it up or down through Switch, or load a row into the form. The Save control's EditId
 * carries the category being edited across postbacks: zero makes SaveData add a record, and any
 * other value updates that Cid. After saving, Confirm is called with the page's own URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;

namespace TalleLor.Web.Admin
{
    public partial class ArticleCategory :Component.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            PageHelpCategory.DataSource = new BLL.ArticleCategory().GetList();
            PageHelpCategory.DataBind();
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void SaveData()
        {
            ArticleCategoryInfo aci = new ArticleCategoryInfo();
            aci.Name = CName.Text;
            aci.Icon= Icon.Text;
            // Convert.ToInt32 throws FormatException on empty or non-numeric text, so Sequence
            // must hold an integer by the time the form is saved.
            aci.Sequence = Convert.ToInt32(Sequence.Text);
            aci.Location = Convert.ToInt32(Location.SelectedValue);
            aci.keywords = keywords.Text;
            aci.description = description.Text;
            string mse="";

            // EditId becomes non-zero only when LoadData runs for a row's hedit command, so a
            // fresh form always adds.
            if (Save.EditId == 0)
            {
                new BLL.ArticleCategory().Add(aci);
                mse= "添加成功";
            }
            else 
            { 
                aci.Cid=Save.EditId;
                new BLL.ArticleCategory().Update(aci);
                mse = "修改成功";
            }
            Confirm(mse, "ArticleCategory.aspx");
        }

        private void LoadData(int cid)
        {
            ArticleCategoryInfo aci = new BLL.ArticleCategory().GetModel(cid);
            CName.Text = aci.Name;
            Icon.Text = aci.Icon;
            Sequence.Text=aci.Sequence.ToString();
            // Location is restored by position, not by value: a stored 1 selects the first radio
            // item, which holds only if item values run 1, 2, … in list order; a stored 0 gives
            // index -1, which clears the selection.
            Location.SelectedIndex = aci.Location-1;
            keywords.Text = aci.keywords;
            description.Text = aci.description;
            Save.EditId = cid; //保存编辑的编号
            Save.Text = "修改";
        }
                                                                
        protected void PageHelpCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // CommandArgument is the row's Cid, written onto every button in
            // PageHelpCategory_RowDataBound.
            switch (e.CommandName)
            { 
                case "Del":
                    new BLL.ArticleCategory().Delete(Convert.ToInt32(e.CommandArgument));
                    InitData();
                    break;
                case "hedit":
                    LoadData(Convert.ToInt32(e.CommandArgument));
                    break;
                case "Up":
                case "Down":
                    // Up and Down share one call; the command name itself is passed to Switch as
                    // the direction, and the grid is rebound to show the new order.
                    new BLL.ArticleCategory().Switch(Convert.ToInt32(e.CommandArgument), e.CommandName);
                    InitData();
                    break;
            }
        }

        protected void PageHelpCategory_RowDataBound(object sender, GridViewRowEventArgs e)
        { 
            if(base.CheckItemType(e))
            {
                // hci only holds the current row's item while its buttons are set; it is replaced
                // on each row.
                hci = (ArticleCategoryInfo)e.Row.DataItem;
                base.SetLinkButton(e, "Del", "Del", hci.Cid.ToString());
                base.SetConfirm(e, "Del", "确定要删除吗？");
                base.SetLinkButton(e, "hedit", "hedit", hci.Cid.ToString());
                base.SetLinkButton(e, "Up", "Up", hci.Cid.ToString());
                base.SetLinkButton(e, "Down", "Down", hci.Cid.ToString());
            }
        }
        ArticleCategoryInfo hci = null;
    }
}
