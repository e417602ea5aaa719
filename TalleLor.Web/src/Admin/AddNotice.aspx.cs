/*
 * Edits an existing notice or creates a new one. Page_Load reads the "id" query value into nid on
 * every request, including postbacks, so the same value decides both what the first GET shows and
 * what Save_Click does. On the first GET with a positive nid the form is filled from the stored
 * notice. Saving builds a fresh NoticeInfo from the form and either updates that notice or adds a
 * new one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.BLL;

namespace TalleLor.Web.Admin
{
    public class AddNotice : TalleLor.Web.Component.AdminPage
    {
        protected HtmlForm form1;
        protected TextBox NoticeTitle;
        protected TalleLor.Controls.Validate Validate1;
        protected TextBox Sequence;
        protected TalleLor.Controls.Validate Validate4;
        protected FredCK.FCKeditorV2.FCKeditor Content;
        protected TalleLor.Controls.Submit Save;

        /// <summary>
        /// Notice id from the query string; 0 or less means the page is adding a new notice.
        /// </summary>
        int nid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            nid = base.GetIntPara("id");
            if (!IsPostBack)
                InitData();
        }
        void InitData()
        {
            // With nid 0 the form stays empty for a new notice.
            if (nid > 0)
            {
                NoticeInfo info = new TalleLor.BLL.Notice().GetModel(nid);
                NoticeTitle.Text = info.Title;
                Sequence.Text = info.Sequence.ToString();
                Content.Value = info.Content;

            }
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            NoticeInfo info = new NoticeInfo();
            info.Title = NoticeTitle.Text;
            info.Content = Content.Value;
            // Convert.ToInt32 throws FormatException when the sequence box is empty or not a whole
            // number.
            info.Sequence = Convert.ToInt32(Sequence.Text);
            if (nid > 0)
            {
                // The id comes from the URL, not the form, so the update goes to the notice named
                // in the query string. After an update the user is sent back to NoticeList.aspx,
                // while an add only shows a message and stays on this page.
                info.Nid = nid;
                new TalleLor.BLL.Notice().Update(info);
                base.Confirm("修改成功", "NoticeList.aspx");
            }
            else
            {
                new TalleLor.BLL.Notice().Add(info);
                base.Alert("保存成功");
            }
        }
    }
}
