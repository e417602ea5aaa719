/*
 * Sends single emails over SMTP and works through the database mail queue. A Mail instance gathers
 * sender, recipient, subject and body through its properties, and SendMail builds a CyvoriaMail
 * with SMTP settings from OtherConfig, sends it and logs the outcome. SendEmail runs one send on a
 * new thread and records the instance in a shared static list under a type lock.
 * SendCollectivityEamil reads the interval, batch size and last run time from Config.Current,
 * sends due queue rows through one reused Mail, writes each attempt back to its MailQueue row,
 * then stamps the run time.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Mail;
using TalleLor.Components.Configs;
using System.Threading;
using System.Collections;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 邮件类
	/// </summary>
	public class Mail
	{
		#region fields
		private string sendName = string.Empty;
		private string sendAddress = string.Empty;
		private string receiveName = string.Empty;
		private string receiveAddress = string.Empty;
		private string subject = string.Empty;
		private string body = string.Empty;
		/// <summary>
		/// Starts as a success message and is replaced only when SendMail fails, so it is only
		/// meaningful after a failed send.
		/// </summary>
		private string mailErrorMessage = "邮件发送成功,请到测试收件地址收取!";
		#endregion
		

		#region 缺省构建函数
		/// <summary>
		/// 缺省构建函数
		/// </summary>
		public Mail(){ }
		#endregion

        /// <summary>
        /// Shared by all threads; SendEmail touches it only inside its lock on typeof(Mail).
        /// </summary>
        static ArrayList cuMail = new ArrayList();


		#region 发送邮件函数

		/// <summary>
		/// 发送邮件
		/// </summary>
		public bool SendMail()
		{
			try
			{
				// SMTP server, account and password are read fresh on every send, so configuration
				// changes apply to the next message.
				OtherConfig config = new OtherConfig();

                CyvoriaMail objMail = new CyvoriaMail();
				objMail.From = sendAddress;
				objMail.FromName = sendName;
				objMail.AddRecipient(receiveAddress);
				objMail.RecipientName = receiveName;
				objMail.Subject = subject;
				objMail.Body = body;
				// The body is always sent as HTML; a MailQueue's BodyFormat is not passed through.
				objMail.IsHtml = true;
				objMail.SmtpServerUserName = config.SmtpAccount; 
				objMail.SmtpServerPassword = config.SmtpPassword;
				objMail.SmtpServer = config.SmtpServer;
				objMail.Send();
				Components.Business.SFile.AppendLog("发送邮件 " + sendName + "<" + sendAddress + "> to " + receiveName + "<" + receiveAddress + "> 成功!<BR>" + objMail.Logs, true);
			}
			catch(Exception ex)
			{
				// Any exception from building or sending is caught here, so callers see only false
				// plus this message and the log entry.
				this.mailErrorMessage = ex.Message;
				Components.Business.SFile.AppendLog("发送邮件 " + sendName + "<" + sendAddress + "> to " + receiveName + "<" + receiveAddress + "> 失败!" + ex.GetBaseException().ToString ());
				return false;
			}
			return true;
		}
		#endregion


		#region public properties

		public string SendName
		{
			get {return sendName;}
			set {sendName = Utils.GetReplacedSqlString(value);}
		}
		

		public string SendAddress
		{
			get {return sendAddress;}
			set {sendAddress = Utils.GetReplacedSqlString(value);}
		}
		

		public string ReceiveName
		{
			get {return receiveName;}
			set {receiveName =Utils.GetReplacedSqlString(value);}
		}
		

		public string ReceiveAddress
		{
			get {return receiveAddress;}
			set {receiveAddress =Utils.GetReplacedSqlString(value);}
		}
		

		public string Subject
		{
			get {return subject;}
			set {subject = Utils.GetReplacedSqlString(value);}
		}
		
	
		public string Body
		{
			get {return body;}
			set {body = Utils.GetReplacedSqlString(value);}
		}
		

		public string MailErrorMessage
		{
			get {return mailErrorMessage;}
		}
		#endregion


        #region 协作邮件

        /// <summary>
        /// 利用线程并发模式发送邮件
        /// </summary>
        public static void SendEmail(Mail m)
        {
            // The lock serialises access to the static list between concurrent callers.
            lock (typeof(Mail))
            {
                // Once the list holds more than 50 entries, that is on the 51st, the next call
                // starts a fresh list.
                if (cuMail.Count > 50 ) cuMail = new ArrayList();
                cuMail.Add(m);
            }

            // The thread sends the Mail passed to this call.
            System.Threading.Thread oThread=new System.Threading.Thread (new ParameterizedThreadStart (ToSendMail));
            // The call returns at once without waiting, so the caller never sees SendMail's
            // result.
            oThread.Start(m);
        }

        private static void ToSendMail(object o)
        {
            ((Mail)o).SendMail ();
        }

        /// <summary>
        /// 线程处理函数
        /// </summary>
        public static void ExecuteSendCollectivityEamil ()
        {
            // Runs the queue pass with interval checking on a background thread.
            System.Threading.Thread oThread=new System.Threading.Thread (new ThreadStart (SendCollectivityEamil));
            oThread.Start();
        }

        /// <summary>
        /// 发送协作邮件
        /// 此个邮件的发送方法非常重要，故提供两种发送方式，一是前台发送，一是后台发送
        /// </summary>
        /// <remarks>
        /// 目前是在前台用户操作时发送协作邮件的
        /// 此函数查询数据库 MailQueue 中还未发送的邮件内容，并发送之
        /// 若后台有计划任务，则可使用新方法
        /// </remarks>
        public static void SendCollectivityEamil ()
        {
            // Passing false means the interval check in the overload decides whether anything is
            // sent.
            SendCollectivityEamil(false);
        }

        /// <summary>
        /// 发送协作邮件
        /// </summary>
        /// <param name="isUser">是否用户发送邮件的方式，否：内部发送方式，用此方式发送会忽略协作间隔时间</param>
        public static void SendCollectivityEamil (bool isUser)
        {
            try
            {
                DateTime lastSendEmailDate = DateTime.Now;
                // With these defaults, used when the stored values are missing or unparsable, Now
                // plus one minute is never at or before Now, so nothing is sent unless isUser is
                // true.
                int periods = 1;

                TalleLor.Components.Business.Config cfg = TalleLor.Components.Business.Config.Current;
                if (Utils.IsDate(cfg.SystemConfigs[Business.Configs.SysConfName.LastSendEmailDate].ToString())) lastSendEmailDate = Convert.ToDateTime(cfg.SystemConfigs[Business.Configs.SysConfName.LastSendEmailDate]);
                if (Utils.IsNumeric (cfg.SystemConfigs[Business.Configs.SysConfName.SendEmailPeriods].ToString())) periods = Convert.ToInt32(cfg.SystemConfigs[Business.Configs.SysConfName.SendEmailPeriods]);
                int count = Convert.ToInt32(cfg.SystemConfigs[Business.Configs.SysConfName.SendEmailCount]);
                // Either the caller forces the run, or the interval has passed: with a last send
                // at 10:00 and periods 5, a run at 10:05 or later goes ahead.
                if (isUser || lastSendEmailDate.AddMinutes (periods) <= DateTime.Now)
                {
                    Components.Business.MailQueue mq = new Components.Business.MailQueue ();
                    DataTable dt = mq.GetMailQueues (count);
                    if (dt != null)
                    {
                        Mail sendMail = new Mail ();
                        bool isSuccess = false;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            mq = new Components.Business.MailQueue (dt.Rows[i]);
                            // Rows already tried five times (counts 0 to 4) are skipped, which
                            // caps attempts per message at five.
                            if (mq.SendCount > 4) continue;
                            sendMail.SendAddress = mq.FromAddress;
                            sendMail.SendName = mq.FromName;
                            sendMail.ReceiveAddress = mq.ToAddress;
                            sendMail.ReceiveName = mq.ToName;
                            sendMail.Subject = mq.Subject;
                            sendMail.Body = mq.Body;

                            isSuccess = sendMail.SendMail();

                            // IsSuccess is only ever set to true here; a failure leaves whatever
                            // value the row already had.
                            if (isSuccess)
                            {
                                mq.IsSuccess = isSuccess;
						    }
						    // Every attempt, successful or not, is stamped and counted before the
						    // row is saved, which is how the five-try cap advances.
						    mq.LastSendTime = DateTime.Now;
						    mq.SendCount += 1;
						    mq.Update ();
                        }
                        // The run time is stamped even when the batch had no rows, so the next
                        // automatic pass waits a full interval.
                        cfg.SystemConfigs[Business.Configs.SysConfName.LastSendEmailDate] = DateTime.Now;
                        cfg.Update ();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions end the pass and are only logged, so rows not yet reached wait for a
                // later run.
                Components.Business.SFile.AppendLog (ex.GetBaseException ().ToString());
            }
        }
        #endregion

        private static void ToSend()
        {
            Mail m = (Mail)cuMail[cuMail.Count - 1];
            m.SendMail ();
        }

    }
}
