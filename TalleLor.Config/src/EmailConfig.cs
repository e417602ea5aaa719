/*
 * Reads and writes the SmtpMail settings in config/Email.Config under the site root through
 * SerializableHelper, and GetConfig loads the file again on every call.
 */
using TalleLor.Mail;
using TalleLor.Utility;

namespace TalleLor.Config
{
    public class EmailConfig
    {
        public static SmtpMail GetConfig()
        {

            return (SmtpMail)SerializableHelper.Load(typeof(SmtpMail), SitePath.GetCurrentPath() + "config/Email.Config");
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        public static void SetConfig(SmtpMail sci)
        {
            SerializableHelper.Save(sci, SitePath.GetCurrentPath() + "config/Email.Config");
        }
    }
}
