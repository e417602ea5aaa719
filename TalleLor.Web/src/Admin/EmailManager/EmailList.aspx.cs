/*
 * Edits the stored email templates. On first load the drop-down is filled with every template, and
 * the first selected one is shown in the form. Changing the selection reloads the form for that
 * template. Saving reloads the selected template, copies the form values onto it and calls Update.
 * Both yes/no settings map radio index 1 to true and index 0 to false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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

namespace TalleLor.Web.Admin.EmailManager
{
    public class EmailList : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected DropDownList EmailTemplateList;
        protected TextBox EmailTitle;
        protected TalleLor.Controls.Validate Vport;
        protected RadioButtonList IsHtml;
        protected RadioButtonList IsOn;
        protected TextBox EmailContent;
        protected TalleLor.Controls.Validate VEmail;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // The list must be filled before InitEmailInfo, which reads its SelectedValue.
                InitEmailList();
                InitEmailInfo();
            }
        }
        /// <summary>
        /// 初始化email信息内容
        /// </summary>
        void InitEmailInfo()
        {
            // Loads the template whose ID is the selected item's value. With an empty list,
            // SelectedValue is empty and Convert.ToInt32 throws.
            EmailTemplateInfo model = new EmailTemplate().GetModel(Convert.ToInt32(EmailTemplateList.SelectedValue));
            EmailTitle.Text = model.Title;
            // Index 1 stands for true and index 0 for false, matching the Convert.ToBoolean
            // reading in Save_Click.
            IsHtml.SelectedIndex = model.IsHtml == true ? 1 : 0;
            IsOn.SelectedIndex = model.IsOn == true ? 1 : 0;
            EmailContent.Text = model.EmailContent;
        }
        /// <summary>
        /// 初始化email列表
        /// </summary>
        void InitEmailList()
        {
            TalleLor.BLL.EmailTemplate bll = new TalleLor.BLL.EmailTemplate();
            IList<EmailTemplateInfo> emailList = bll.GetList();
            foreach (EmailTemplateInfo item in emailList)
            {
                // Each item shows the name followed by its sign in brackets, and uses the template
                // ID as its value.
                EmailTemplateList.Items.Add(new ListItem("" + item.Name + "　[" + item.EmailSign + "]", item.ID.ToString()));

            }
            EmailTemplateList.DataBind();
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // Reloading the stored template keeps any fields this form does not edit.
            TalleLor.Model.EmailTemplateInfo emailInfo = new TalleLor.BLL.EmailTemplate().GetModel(Convert.ToInt32(EmailTemplateList.SelectedValue));
            emailInfo.Title = EmailTitle.Text;
            // Convert.ToBoolean of the index gives true for 1 and false for 0.
            emailInfo.IsHtml =Convert.ToBoolean(IsHtml.SelectedIndex);
            emailInfo.IsOn = Convert.ToBoolean(IsOn.SelectedIndex);
            emailInfo.EmailContent = EmailContent.Text;
            new TalleLor.BLL.EmailTemplate().Update(emailInfo);
            MessageBox.Show(this.Page, "保存成功");
        }
        protected void EmailTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the form with the newly selected template.
            InitEmailInfo();
        }
    }
}
