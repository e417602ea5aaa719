/*
 * Lets an administrator edit the SMTP settings and check them by sending a real message. On first
 * load InitData copies the stored SmtpMail settings into the text boxes. Both buttons go through
 * SetConfig, which builds a fresh SmtpMail from the form and sends a test mail to the EmailTest
 * address. Only the save path (type 1) writes the settings back, and only after that send
 * succeeds, so settings that fail to send are never stored.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor;
using TalleLor.Mail;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Web.Component;
namespace TalleLor.Web.Admin.EmailManager
{
    /// <summary>
    /// EmailConfig 的摘要说明
    /// </summary>
    public partial class EmailConfig : AdminPage
    {
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
           // Filling the boxes only on first load keeps a postback from overwriting what the
           // administrator has just typed.
           if (!IsPostBack)
               InitData();
        }
        #endregion
    
        #region 初始化数据
        void InitData()
        {
            SmtpMail sm=Config.EmailConfig.GetConfig();
            Smtp.Text = sm.MailDomain;
            Email.Text = sm.MailServerUserName;
            PassWord.Text = sm.MailServerPassWord;
            port.Text = sm.MailDomainPort.ToString();
            RestoreEmail.Text = sm.RestoreEmail;
        }
        #endregion

        #region 保存按键事件
        protected void Save_Click(object sender, EventArgs e)
        {
            SetConfig(1);
        }
        #endregion

        #region SetConfig
        /// <summary>
        /// A type of 1 saves after a successful test send and any other value only tests; a failed
        /// send stores nothing in either case.
        /// </summary>
        void SetConfig(int type)
        {
            SmtpMail sm = new SmtpMail();           // 创建 SmtpMail实体对象
            sm.Body = "极速网店系统，邮件测试系统";               // 邮件内容
            sm.From = Email.Text;                                  // 发信件人Email     
            sm.FromName = "极速网店";                               // 发信件人姓名 
            sm.Html = false;

            sm.MailDomain = Smtp.Text;                      // 邮件服务器
            // A non-numeric port makes Convert.ToInt32 throw before any mail is sent.
            sm.MailDomainPort = Convert.ToInt32(port.Text);
            sm.MailServerPassWord = PassWord.Text;               // 邮箱密码
            sm.MailServerUserName = Email.Text;                   // 邮箱帐号
            sm.RecipientName = EmailTest.Text;               // 收件人
            sm.RestoreEmail = RestoreEmail.Text;
            sm.Subject = "极速网店系统主题";                              // 邮件主题
            // The test address is both the recipient name and the only recipient.
            sm.AddRecipient(new string[] { EmailTest.Text });
            bool send = sm.Send();                // 发送
            if (send)
            {
                if (type == 1)
                {
                   Config.EmailConfig.SetConfig(sm);
                    MessageBox.Show(Page, "邮件通过测试并保存成功!");
                }
                else
                {
                    MessageBox.Show(Page, "邮件测试成功,请查看邮箱是否收到邮件!");
                }
            }
            else
            {
                MessageBox.Show(Page, "邮件发送失败,请检查输入的帐号信息!");
            }
        }
        #endregion

        #region TestEmail_Click
        protected void TestEmail_Click(object sender, EventArgs e)
        {
            SetConfig(0); 
        } 
        #endregion
    }
}
