/*
 * Lists brands in a grid and edits them in a form on the same page. Row buttons carry the brand id
 * as their argument. The row command handler either changes the brand directly (show flag, delete,
 * move) or copies it into the form and stores its id in Save.EditId. Save_Click then updates that
 * brand when EditId is above zero and otherwise adds a new one; each row command ends by rebinding
 * the grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using TalleLor.Utility;
using TalleLor.Controls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public partial class BrandList : AdminPage
    {
        /// <summary>
        /// Holds the brand of the row being bound or of the command being handled, and is reused
        /// across calls within one request.
        /// </summary>
        BrandInfo bInfo;
        Brand brand = new Brand();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            PageBrand.DataSource = new Brand().GetList();
            PageBrand.DataBind();
        }
        protected void PageHelpCategory_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (CheckItemType(e))
            {
                bInfo = (BrandInfo)e.Row.DataItem;
                ((PicturePreview)e.Row.FindControl("PP")).BigImg = bInfo.Logo;
                // The icon shows the current show state; clicking it raises "IsShow" with the id,
                // which flips that flag.
                SetImgButton(e, "IsShow", bInfo.IsShow ? "images/icon_yes.gif" : "images/ico_no.gif", bInfo.BrandId.ToString());
                SetLinkButton(e, "Bedit", "Bedit", bInfo.BrandId.ToString());
                SetLinkButton(e, "Del", "Del", bInfo.BrandId.ToString());
                SetConfirm(e, "Del", "确定要删除吗？");
                SetLinkButton(e, "Up","Up",bInfo.BrandId.ToString());
                SetLinkButton(e, "Down", "Down", bInfo.BrandId.ToString());
            }
        }

        protected void PageHelpCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            switch (e.CommandName)
            {
                case "IsShow":
                    bInfo = brand.GetModel(Convert.ToInt32(e.CommandArgument));
                    bInfo.IsShow = !bInfo.IsShow;
                    brand.Update(bInfo);
                    break;
                case "Bedit":
                    LoadData(Convert.ToInt32(e.CommandArgument));
                    break;
                case "Del":
                    brand.Delete(Convert.ToInt32(e.CommandArgument));
                    break;
                case "Up":
                case "Down":
                    // Up and Down share one call, and the command name itself tells Switch which
                    // way to move.
                    brand.Switch(Convert.ToInt32(e.CommandArgument), e.CommandName);
                    break;
            }
            InitData();
        }

        private void LoadData(int bid)
        {
            bInfo = brand.GetModel(bid);
            Name.Text=bInfo.Name;
            Logo.Text=bInfo.Logo;
            Sequence.Text = bInfo.Sequence.ToString();
            // Shown maps to the first radio option and hidden to the second.
            IsShow.SelectedIndex = bInfo.IsShow ? 0 : 1;
            keywords.Text = bInfo.keywords;
            Description.Text = bInfo.Description;

            // Setting EditId makes the next Save_Click update this brand instead of adding one.
            Save.EditId = bid;
            Save.Text = "修改";
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            BrandInfo brand = Save.EditId > 0 ? new BLL.Brand().GetModel(Save.EditId) : new BrandInfo();

            brand.Name = base.GetStringTextBox(Name);
            brand.Logo = base.GetStringTextBox(Logo);
            brand.Sequence = base.GetIntTextBox(Sequence);
            // The radio's integer value becomes a bool, so 0 means hidden and any other value
            // means shown.
            brand.IsShow = Convert.ToBoolean(base.GetIntRadioButtonList(IsShow));
            brand.keywords = base.GetStringTextBox(keywords);
            brand.Description = base.GetStringTextBox(Description);

            if (Save.EditId > 0)
            {
                new BLL.Brand().Update(brand);
                Confirm("修改成功", "BrandList.aspx");
            }
            else
            {
                new BLL.Brand().Add(brand);
                Confirm("添加成功", "BrandList.aspx");
            }
        }
    }
}
