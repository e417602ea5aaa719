/*
 * Adds a product category or edits one, inside a category tree. Page_Load reads cid (the category
 * being edited, 0 for a new one) and pid (the parent) on every request. On the first GET, LoadData
 * fills the fields of an existing category, and LoadCategory lists candidate parents in the order
 * GetListByOrder returns them, with pid preselected. Save_Click loads category cid and overwrites
 * it from the form. A new category gets its Path, RootId and Depth from the chosen parent, while
 * an existing one is updated and the user is sent to CategoryList for pid.
 */
using System;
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
    public class CategoryAdd : TalleLor.Web.Component.AdminPage
    {
        protected HtmlForm form1;
        protected DropDownList ParentId;
        protected TalleLor.Controls.HelpTip HelpTip3;
        protected TextBox Name;
        protected TalleLor.Controls.Validate Validate1;
        protected CheckBoxList CategorySet;
        protected TalleLor.Controls.HelpTip HelpTip4;
        protected TextBox Sequence;
        protected TalleLor.Controls.Validate Validate4;
        protected TextBox Keywords;
        protected TalleLor.Controls.Validate Validate3;
        protected TextBox Description;
        protected TalleLor.Controls.Validate Validate5;
        protected TalleLor.Controls.Submit Save;

        /// <summary>
        /// cid selects add (0) or edit; pId preselects the parent and is used for the return link
        /// after an edit.
        /// </summary>
        int cid = 0;
        int pId = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            cid = base.GetIntPara("cid");
            pId = base.GetIntPara("pid");
            if (!IsPostBack)
            {
                LoadData();
                LoadCategory();
            }
        }

        private void LoadCategory()
        {
            IList<CategoryInfo> infos = new TalleLor.BLL.Category().GetListByOrder();
            ListItem li;
            foreach (CategoryInfo model in infos)
            {
                li = new ListItem(model.Name, model.CategoryId.ToString());
                // The parent that matches pid is preselected, so "Add child" links can arrive with
                // the parent already chosen.
                if (model.CategoryId == pId) li.Selected = true;

                ParentId.Items.Add(li);

            }
            ParentId.DataBind();
        }

        private void LoadData()
        {
            // Zero means a new category, so the fields stay empty.
            if (cid == 0) return;
            TalleLor.Model.CategoryInfo info = new TalleLor.BLL.Category().GetModel(cid);
            Name.Text = info.Name;
            // CategorySet flags are read by position: 0 is IsShow, 1 Recommend, 2 Hot and 3 New.
            // The same order is used when saving, and fewer than four items would throw
            // ArgumentOutOfRangeException.
            CategorySet.Items[0].Selected = info.IsShow;
            CategorySet.Items[1].Selected = info.Recommend;
            CategorySet.Items[2].Selected = info.Hot;
            CategorySet.Items[3].Selected = info.New;
            Keywords.Text = info.Keywords;
            Description.Text = info.Description;
            Sequence.Text = info.Sequence.ToString();
            Save.EditId = cid;
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // Starts from the model GetModel returns for cid, even when cid is 0, and then
            // overwrites the fields the form edits.
            TalleLor.Model.CategoryInfo info = new TalleLor.BLL.Category().GetModel(cid);
            info.ParentId = Convert.ToInt32(ParentId.SelectedValue);
            info.Name = Name.Text;
            info.IsShow = CategorySet.Items[0].Selected;
            info.Recommend = CategorySet.Items[1].Selected;
            info.Hot = CategorySet.Items[2].Selected;
            info.New = CategorySet.Items[3].Selected;
            info.Keywords = Keywords.Text;
            info.Description = Description.Text;
            // Convert.ToInt32 throws FormatException when the sequence text is empty or not a
            // whole number.
            info.Sequence = Convert.ToInt32(Sequence.Text);
            if (cid == 0)
            {//添加
                if (info.ParentId > 0)
                {
                    TalleLor.Model.CategoryInfo p = new TalleLor.BLL.Category().GetModel(info.ParentId);
                    // Path is the parent's path followed by the parent's id and a comma. For
                    // example, a parent with path "0," and id 5 gives "0,5,". Depth is the
                    // parent's depth plus 1, so a child of a top-level category (depth 1) has
                    // depth 2. RootId is copied from the parent.
                    info.Path = p.Path + p.CategoryId + ",";
                    info.RootId = p.RootId;
                    info.Depth = p.Depth + 1;
                }
                else
                {
                    // A top-level category gets path "0,", RootId 0 and depth 1.
                    info.Path = "0,";
                    info.RootId = 0;
                    info.Depth = 1;
                }

                new TalleLor.BLL.Category().Add(info);
                base.Alert("添加成功");
            }
            else
            {
                // The id is set on the model so that Update targets the category being edited.
                info.CategoryId = cid;
                new TalleLor.BLL.Category().Update(info);
                base.Confirm("修改成功", "CategoryList.aspx?pid=" + pId);
            }
        }
    }
}
