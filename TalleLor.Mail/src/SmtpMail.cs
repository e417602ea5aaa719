using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace TalleLor.Mail
{
    /// <summary>
    /// 发送邮件 (其设置项即 config/Email.Config 的内容)
    /// </summary>
    public class SmtpMail
    {
        private List<string> recipients = new List<string>();

        public string MailDomain { get; set; }              // 邮件服务器
        public int MailDomainPort { get; set; }             // 端口
        public string MailServerUserName { get; set; }      // 邮箱帐号
        public string MailServerPassWord { get; set; }      // 邮箱密码
        public string RestoreEmail { get; set; }            // 回复地址
        public string From { get; set; }                    // 发信人Email
        public string FromName { get; set; }                // 发信人姓名
        public string RecipientName { get; set; }           // 收件人姓名
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool Html { get; set; }

        /// <summary>
        /// 添加收件人
        /// </summary>
        public void AddRecipient(string[] str)
        {
            foreach (string s in str)
                recipients.Add(s.Trim());
        }

        /// <summary>
        /// 发送, 成功返回true
        /// </summary>
        public bool Send()
        {
            try
            {
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(From, FromName, Encoding.UTF8);
                    for (int i = 0; i < recipients.Count; i++)
                    {
                        if (i == 0 && !string.IsNullOrEmpty(RecipientName))
                            message.To.Add(new MailAddress(recipients[i], RecipientName, Encoding.UTF8));
                        else
                            message.To.Add(recipients[i]);
                    }
                    if (!string.IsNullOrEmpty(RestoreEmail))
                        message.ReplyToList.Add(RestoreEmail);
                    message.Subject = Subject;
                    message.SubjectEncoding = Encoding.UTF8;
                    message.Body = Body;
                    message.BodyEncoding = Encoding.UTF8;
                    message.IsBodyHtml = Html;

                    SmtpClient client = new SmtpClient(MailDomain, MailDomainPort);
                    if (!string.IsNullOrEmpty(MailServerUserName))
                        client.Credentials = new NetworkCredential(MailServerUserName, MailServerPassWord);
                    client.Send(message);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
