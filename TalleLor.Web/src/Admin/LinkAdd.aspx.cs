/*
 * Adds a new friendly link or edits an existing one. The "lid" query value picks the mode: 0 means
 * add, and a positive value loads that link into the form and makes Save update it. A link is
 * either text (type 0) or a logo (type 1). The logo row is shown only for type 1, and Name stores
 * either the title or the logo path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Web.Component;
using TalleLor.Utility;
using TalleLor.BLL;
using TalleLor.Model;

namespace TalleLor.Web.Admin
{
    /// <summary>
    /// 友情链接添加或修改处理
    /// </summary>
    public class LinkAdd : AdminPage
    {
        /// <summary>
        /// Read from the query on every request, so postbacks keep the same add or edit mode.
        /// </summary>
        int lid = 0;
        /// <summary>
        /// Filled only by InitData, and only on the first load of an edit.
        /// </summary>
        TalleLor.Model.LinkInfo lInfo;

        protected HtmlForm form1;
        protected HtmlTable Table;
        protected RadioButtonList Type;
        protected TalleLor.Controls.HelpTip HelpTip1;
        protected TextBox LinkTitle;
        protected TalleLor.Controls.Validate Validate1;
        protected HtmlTableRow logAddress;
        protected TalleLor.Controls.UpLoadImg Logo;
        protected TalleLor.Controls.Validate Validate4;
        protected TextBox Url;
        protected TalleLor.Controls.Validate Validate2;
        protected CheckBox Location;
        protected TextBox sequence;
        protected TalleLor.Controls.Validate Validate3;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Read before the IsPostBack test because Save_Click also needs it.
            lid = GetIntPara("lid");
            if (!IsPostBack)
            {
                InitData();
            }
        }
        /// <summary>
        /// 根据ID初始化数据。
        /// </summary>
        private void InitData()
        {
            // In add mode the form keeps its default values.
            if (lid == 0) return;
            lInfo = new Link().GetModel(lid);
            LinkTitle.Text = lInfo.Title;
            LinkTitle.Text = lInfo.Title;
            // Only type 1 changes the radio and shows the logo row. For type 0 the radio stays on
            // its default selection.
            if (lInfo.Type == 1)    //logo则绑定添加图片。
            {
                // Type is 1 here, so this selects index 1, the logo option.
                Type.SelectedIndex = lInfo.Type;
                Logo.Text = lInfo.Name;
                logAddress.Visible = true;
            }
            sequence.Text = lInfo.sequence.ToString();
            // location 1 means the box is checked. Any other value leaves it unchecked.
            Location.Checked = lInfo.location == 1 ? true : false;
            Url.Text = lInfo.URL;
            // The button caption changes to show that saving will update the link.
            Save.Text = "修改";
        }
        /// <summary>
        /// 选择类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "0" is the text link, which has no logo, so its row is hidden.
            if (Type.SelectedValue == "0")
            {
                logAddress.Visible = false;
            }
            else
            {
                logAddress.Visible = true;
            }
        }
        /// <summary>
        /// 保存链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Save_Click(object sender, System.EventArgs e)
        {
            int type = Convert.ToInt32(Type.SelectedValue);
            TalleLor.Model.LinkInfo LInfo = new TalleLor.Model.LinkInfo();
            LInfo.Title = LinkTitle.Text;
            // For a text link Name repeats the title. For a logo link it holds the uploaded image
            // from Logo.
            LInfo.Name = type == 0 ? LinkTitle.Text : Logo.Text;
            // Convert.ToInt32 throws on a non-numeric sequence.
            LInfo.sequence = Convert.ToInt32(sequence.Text);
            LInfo.location = Location.Checked == true ? 1 : 0;
            LInfo.Type = type;
            LInfo.URL = Url.Text;
            // A new object is sent to Update, so fields the form does not set keep their defaults.
            if (lid > 0)
            {
                LInfo.Lid = lid;
                new TalleLor.BLL.Link().Update(LInfo);
                Confirm("修改成功", "LinkList.aspx");
            }
            else
            {
                new TalleLor.BLL.Link().Add(LInfo);
                Confirm("添加成功", "LinkList.aspx");
            }
        }
    }
}
