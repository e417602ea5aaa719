/*
 * Sends one email by speaking SMTP by hand over a TcpClient. Callers set the server through
 * MailDomain (optionally with credentials and port), the sender fields, subject and bodies, and
 * add up to ten recipients and ten blind recipients, each stored in a Hashtable keyed 0 to 9. Send
 * checks the recipient list and server, then SendEmail connects, reads the greeting, and runs HELO
 * or EHLO with AUTH LOGIN, MAIL FROM, RCPT TO, DATA and QUIT. Each step goes through Dialog, which
 * matches the three-digit reply code against tables filled by SMTPCodeAdd. Traffic is collected in
 * Logs and failures in ErrorMessage.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Collections;

namespace TalleLor.Components.Utility
{
	/// <summary>
	/// 发送邮件。
	/// </summary>
	/// <remarks>
	/// TestEmail emailobj = new TestEmail();
	/// 设置 SMTP 服务器信息
	///	emailobj.MailDomain = "mailservername:mailserverport";
	///	或者
	///	emailobj.MailDomain = "mailservername";
	///	emailobj.MailDomainPort = 25;
	///	emailobj.MailServerUserName = "smtp账号名称";
	///	emailobj.MailServerPassWord = "smtp账号口令";
	///
	///	emailobj.From = "sender@mail.example";		// 发件人
	///	emailobj.FromName = "yourname";	// 发件人姓名
	///	emailobj.ReplyTo = "reply@mail.example";		// 回复地址
	///
	///	// 添加收件人
	///	emailobj.AddRecipient("recipient1@mail.example");
	///	emailobj.AddRecipient("recipient2@mail.example");
	///
	///	emailobj.Priority = "1";					// 优先级
	///
	///	emailobj.Subject = "Email 邮件发送测试";		// 标题
	///	emailobj.HtmlBody = "测试内容";				// HTML 格式内容
	///	bool output = emailobj.Send();				// 发送信件
	///
	///	返回:
	///		true	发送成功
	///		false	失败，错误信息见 ErrorMessage
	///</remarks>
	public class TestEmail
	{
        /// <summary>
        /// 邮件对象信息
        /// </summary>
        public TestEmail()
        {
            // GB2312 ends up both in each body part's charset parameter and in the encoded word of
            // the Subject header.
            Charset = "GB2312";
            From = "";
            FromName = "";
            ReplyTo = "";
            mailserver = "";
            mailserverport = 25;
            ESmtp = false;
            username = "";
            password = "";
            Subject = "";
            Recipient = new Hashtable();
            RecipientBCC = new Hashtable();
            priority = "Normal";
            logs = "";
            // Every SMTP command and header line ends with this CRLF.
            enter = "\r\n";
            ErrCodeHT = new Hashtable();
            RightCodeHT = new Hashtable();
            RecipientName = "";
            RecipientNum = 0;
            RecipientBCCNum = 0;
            // The boundary is made once per object, so every message this instance sends uses the
            // same one.
            altBoundary = generateAltMimeBoundary();
        }

        internal string altBoundary="";
		public string Subject;			// 邮件主题
        public string HtmlBody;
		public string Body;
        public string Charset;			// 字符类型

		public string From;				// 从哪里来啊
		public string FromName;			// 发送者姓名
		public string ReplyTo;			// 回复地址

		string mailserver;			// SMTP 服务器名称
		int mailserverport;			// SMTP 端口号
        bool ESmtp;					// 是否需要认证

		string username;			// 认证用户名
		string password;			// 口令

		Hashtable Recipient;		// 收件人列表
		Hashtable RecipientBCC;
		public string RecipientName;	// 收件人姓名
		/// <summary>
		/// Each counter is both the count checked against the limit of ten and the Hashtable key
		/// for the next address, so keys run 0, 1, 2 with no gaps.
		/// </summary>
		int RecipientNum=0;
		int RecipientBCCNum=0;
		string priority;			// 优先级

		/// <summary>
		/// Collects every command sent and every reply read, with the encoded password replaced by
		/// asterisks. It is never cleared, so repeated sends append to it.
		/// </summary>
		string logs;				// 邮件日志
		/// <summary>
		/// Some paths overwrite this and others append to it, so after a failed dialog it can hold
		/// several lines.
		/// </summary>
		string errmsg;				// 错误信息
        string enter;

        Hashtable ErrCodeHT;		// 存放SMTP错误代码的HashTable 
        Hashtable RightCodeHT;      // 存放SMTP返回正常代码的HashTable

		/// <summary>
		/// Opened by SendEmail and closed there only after QUIT succeeds; otherwise the finalizer
		/// closes them.
		/// </summary>
		TcpClient tc;				// Tcp对象

		NetworkStream ns;			// 网络输出流对象
	

		/// <summary>
		/// 发送邮件
		/// </summary>
		public bool Send()
		{
            // Passing this check guarantees that key 0 exists for the Recipient[0] lookups that
            // follow.
            if (Recipient.Count == 0)
            {
                errmsg = "收件人列表不能为空";
                return false;
            }

            // Without an explicit name, the To header shows the first address as the name as well.
            if (RecipientName == "")
                RecipientName = Recipient[0].ToString();

            if (mailserver.Trim() == "")
            {
                errmsg = "必须指定SMTP服务器";
                return false;
            }
            return SendEmail();
		}
		/// <summary>
		/// 发送邮件
		/// </summary>
		/// <param name="smtpserver">SMTP服务器地址</param>
		/// <returns>发送是否成功:true/false</returns>
        public bool Send(string smtpserver)
		{
			// MailDomain ignores a blank string, so Send("") keeps any server set before.
			MailDomain= smtpserver;
			return Send();
		}
		/// <summary>
		/// 发送邮件
		/// </summary>
		/// <param name="smtpserver">SMTP服务器地址</param>
		/// <param name="from">发送人地址</param>
		/// <param name="fromname">发送人姓名</param>
		/// <param name="replyto">回复地址</param>
		/// <param name="to">收件人地址</param>
		/// <param name="toname">收件人姓名</param>
		/// <param name="subject">主题</param>
		/// <param name="body">内容</param>
		/// <returns>发送是否成功:true/false</returns>
        public bool Send(string smtpserver, string from, string fromname, string replyto, string to, string toname, string subject, string body)
		{
			this.MailDomain=smtpserver;
			this.From=from;
			this.FromName=fromname;
			this.ReplyTo=replyto;
            // AddRecipient adds to the existing list, so calling this overload again on the same
            // object accumulates recipients. An address without '@' is dropped silently, and if no
            // other recipient was added, Send then fails on an empty list.
            this.AddRecipient(to);
            this.RecipientName = toname;
            this.Subject = subject;
            this.Body = body;

			return Send();
		}

		/// <summary>
		/// 得到错误信息
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return errmsg;
			}
		}
		/// <summary>
		/// 得到邮件日志
		/// </summary>
		public string Logs
		{
			get
			{
				return logs;
			}
		}

        // 设置邮件服务器
        public string MailDomain
        {
            set
            {
                // Accepts "host", "host:port" or "user:password@host:port". For "u:pw@host:2525",
                // the text before the last '@' gives user "u" and password "pw", leaving
                // "host:2525", which splits into server "host" and port 2525. Without a port, the
                // earlier port stays (25 by default).
                string strMailDomain = value.Trim();
                if (strMailDomain != "")
                {
                    int i = strMailDomain.LastIndexOf("@");
                    if (i != -1)
                    {
                        string str1 = strMailDomain.Substring(0, i);
                        // The credential part must contain ':'; otherwise IndexOf returns -1 and
                        // Substring throws ArgumentOutOfRangeException. Setting the user name here
                        // also turns authentication on.
                        MailServerUserName = str1.Substring(0, str1.IndexOf(":"));
                        MailServerPassWord = str1.Substring(str1.IndexOf(":") + 1, str1.Length - str1.IndexOf(":") - 1);
                        strMailDomain = strMailDomain.Substring(i + 1, strMailDomain.Length - i - 1);
                    }
                    i = strMailDomain.IndexOf(":");
                    if (i != -1)
                    {
                        mailserver = strMailDomain.Substring(0, i);
                        // A non-numeric port makes Convert.ToInt32 throw FormatException.
                        mailserverport = Convert.ToInt32(
                            strMailDomain.Substring(i + 1, strMailDomain.Length - i - 1));
                    }
                    else
                    {
                        mailserver = strMailDomain;
                    }
                }
            }
        }

        // 设置邮件端口
        public int MailDomainPort
        {
            set
            {
                mailserverport = value;
            }
        }

        // 设置密码
        public string MailServerPassWord
        {
            set
            {
                password = value;
            }
        }

        // 设置用户名
        public string MailServerUserName
        {
            set
            {
                // A non-blank name switches SendEmail to EHLO with AUTH LOGIN, and a blank one
                // falls back to plain HELO. A null value throws at Trim.
                if (value.Trim() != "")
                {
                    username = value.Trim();
                    ESmtp = true;
                }
                else
                {
                    username = "";
                    ESmtp = false;
                }
            }
        }

        // 邮件优先级
        public string Priority
        {
            set
            {
                // The words high, normal and low and the numbers 1, 3 and 5 map to High, Normal
                // and Low; anything else becomes Normal. The result is written into three priority
                // headers.
                switch (value.ToLower())
                {
                    case "high":
                        priority = "High";
                        break;
                    case "1":
                        priority = "High";
                        break;

                    case "normal":
                        priority = "Normal";
                        break;
                    case "3":
                        priority = "Normal";
                        break;

                    case "low":
                        priority = "Low";
                        break;
                    case "5":
                        priority = "Low";
                        break;

                    default:
                        priority = "Normal";
                        break;
                }
            }
        }

        // 添加收件人
        public bool AddRecipient(string[] str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                // Stops at the first address that exceeds the limit; addresses added before it
                // stay in the list.
                if (!AddRecipient(str[i]))
                {
                    return false;
                }
            }
            return true;
        }

        // 添加收件人
        public bool AddRecipient(string str)
        {
            if (str != null)
                str = str.Trim();
            // Null, blank or '@'-less input is ignored but still reports true, so only overflow
            // returns false.
            if (str == null || str == "" || str.IndexOf("@") == -1)
            {
                return true;
            }

            // The eleventh valid address is refused, and the message text is appended to errmsg.
            if (RecipientNum < 10)
            {
                Recipient.Add(RecipientNum, str);
                RecipientNum++;
                return true;
            }
            else
            {
                errmsg += "收件人过多";
                return false;
            }
        }

        // 添加密件收件人
        public bool AddRecipientBCC(string[] str)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (!this.AddRecipientBCC(str[i])) { return false; }
            }
            return true;
        }

        // 添加密件收件人
        public bool AddRecipientBCC(string str)
        {
            // Unlike AddRecipient, this does not trim or look for '@'; any non-blank string is
            // stored as given.
            if (str == null || str.Trim() == "") { return true; }
            if (RecipientBCCNum < 10)
            {
                RecipientBCC.Add(RecipientBCCNum, str);
                RecipientBCCNum++;
                return true;
            }
            else
            {
                errmsg += "收件人过多";
                return false;
            }
        }

        #region 访问服务器

        // 发送 SMTP 命令，检查返回值
        private bool Dialog(string Command, string errstr)
        {
            string buf;

            // A blank command counts as success without any network traffic. SendEmail relies on
            // this to skip the unused null slots of its ten-entry RCPT arrays.
            if (Command == null || Command.Trim() == "")
            {
                return true;
            }
            if (SendCommand(Command))
            {
                // RecvResponse returns the literal "false" after a read exception, having already
                // set errmsg, so that case falls through to return false with nothing appended.
                buf = RecvResponse();

                if (buf != "false")
                {
                    // Only the first three characters decide. A reply "550 ..." that is not in
                    // RightCodeHT but is in ErrCodeHT appends "550" with its text, a line break,
                    // and then errstr.
                    string sCode = buf.Substring(0, 3);
                    if (RightCodeHT[sCode] != null)
                    {
                        return true;
                    }
                    else if (ErrCodeHT[sCode] != null)
                    {
                        errmsg += sCode + ErrCodeHT[sCode].ToString();
                        errmsg += enter;
                    }
                    else
                    {
                        errmsg += buf;
                    }
                    errmsg += errstr;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        // 发送 SMTP 命令，检查返回值
        private bool Dialog(string[] Command, string errstr)
        {
            // Runs the commands in order and stops at the first failure, adding the caller's
            // message after the individual error.
            for (int i = 0; i < Command.Length; i++)
            {
                if (!Dialog(Command[i], ""))
                {
                    errmsg += enter;
                    errmsg += errstr;
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Must run once per object; SendEmail only calls it while the tables are still empty,
        /// since Add with the same keys again throws ArgumentException.
        /// </summary>
        private void SMTPCodeAdd()
        {
            ErrCodeHT.Add("500", "Syntax error, command unrecognized");
            ErrCodeHT.Add("501", "Syntax error in parameters or arguments");
            ErrCodeHT.Add("502", "Command not implemented");
            ErrCodeHT.Add("503", "Bad sequence of commands");
            ErrCodeHT.Add("504", "Command parameter not implemented");
            ErrCodeHT.Add("421", "<domain> Service not available, closing transmission channel");
            ErrCodeHT.Add("450", "Requested mail action not taken: mailbox unavailable(e.g., mailbox busy)");
            ErrCodeHT.Add("550", "Requested action not taken: mailbox unavailable (e.g., mailbox not found, no access, or command rejected for policy reasons)");
            ErrCodeHT.Add("451", "Requested action aborted: error in processing");
            ErrCodeHT.Add("551", "User not local; please try <forward-path>");
            ErrCodeHT.Add("452", "Requested action not taken: insufficient system storage");
            ErrCodeHT.Add("552", "Requested mail action aborted: exceeded storage allocation");
            ErrCodeHT.Add("553", "Requested action not taken: mailbox name not allowed (e.g., mailbox syntax incorrect)");
            ErrCodeHT.Add("432", "A password transition is needed");
            ErrCodeHT.Add("534", "Authentication mechanism is too weak");
            ErrCodeHT.Add("538", "Encryption required for requested authentication mechanism");
            ErrCodeHT.Add("454", "Temporary authentication failure");
            ErrCodeHT.Add("530", "Authentication required");

            // Codes here count as success in Dialog: 334 lets each AUTH LOGIN step through, 354
            // lets DATA through, and 221 lets QUIT through.
            RightCodeHT.Add("220", "<domain> Service ready");
            RightCodeHT.Add("250", "Requested mail action okay, completed");
            RightCodeHT.Add("251", "User not local; will forward to <forward-path>");
            RightCodeHT.Add("354", "Start mail input; end with <CRLF>.<CRLF>");
            RightCodeHT.Add("221", "<domain> Service closing transmission channel");
            RightCodeHT.Add("334", "reply with the text part containing a BASE64 encoded string");
            RightCodeHT.Add("235", "Authentication successful");
        }

        private string Base64Encode(string estr)
        {
            // The bytes come from Utils.CurrentEncoding, not from the Charset field; this applies
            // to commands as well as the base64 bodies and subject.
            byte[] bstr = Utils.CurrentEncoding.GetBytes(estr);
            return Convert.ToBase64String(bstr);
        }

        private static string StripLineBreaks(string s)
        {
            // Removing CR and LF keeps a header value on one line so it cannot add header lines.
            // Null is passed through, and Append writes nothing for it.
            if (s == null)
                return s;
            return s.Replace("\r", "").Replace("\n", "");
        }

        private string Base64Decode(string dstr)
        {
            // Invalid base64 input makes FromBase64String throw FormatException.
            byte[] bstr = Convert.FromBase64String(dstr);
            return Utils.CurrentEncoding.GetString(bstr);
        }

        private string GetMessageBody()
        {
            // The result depends on which bodies are set. Neither gives one empty text/plain part,
            // and only Body gives one text/plain part. Only HtmlBody gives multipart/alternative
            // with a fixed plain-text notice followed by the HTML, and both give plain text
            // followed by HTML. The HTML comes last, the position mail readers prefer in
            // multipart/alternative.
            if ((HtmlBody == null) && (Body == null))
            {
                return this.GetTextMessageBody("", "text/plain");
            }
            else if (HtmlBody == null)
            {
                return GetTextMessageBody(Body, "text/plain");
            }
            else if (Body == null)
            {
                return GetAltMessageBody(GetTextMessageBody("请以HTML方式查看本邮件", "text/plain"),
                    GetTextMessageBody(HtmlBody, "text/html"));
            }
            else
            {
                return GetAltMessageBody(GetTextMessageBody(Body, "text/plain"), GetTextMessageBody(HtmlBody, "text/html"));
            }
        }

        private static string generateAltMimeBoundary()
        {
            DateTime now = DateTime.Now.AddDays(1);
            now = DateTime.Now.AddDays(1);
            // Two Random instances, seeded from the tick count cut to int and from its bitwise
            // complement, give the two numbers in "Part.<n>.<m>".
            int nowticksneg = ~((int)now.Ticks);
            return ("Part." + Convert.ToString(new Random(nowticksneg).Next()) + "." + Convert.ToString(new Random((int)now.Ticks).Next()));
        }

        private string GetAltMessageBody(string messageBody1, string messageBody2)
        {
            StringBuilder sMessage = new StringBuilder();

            // The Content-Type header with the boundary comes first, then a preamble, then each
            // part after a "--boundary" line, and finally a closing "--boundary--" line.
            sMessage.Append("Content-Type: multipart/alternative;");
            sMessage.Append("boundary=\"" + altBoundary + "\"");
            sMessage.Append("\r\n\r\nThis is a multi-part message in MIME format.");

            sMessage.Append("\r\n\r\n--" + altBoundary + "\r\n");
            sMessage.Append(messageBody1);

            sMessage.Append("\r\n\r\n--" + altBoundary + "\r\n");
            sMessage.Append(messageBody2);

            sMessage.Append("\r\n\r\n--" + altBoundary + "--\r\n");

            return sMessage.ToString();
        }

        /// <summary>
        /// 根据消息体和类型得到内容部分
        /// </summary>
        /// <param name="messageBody">消息体</param>
        /// <param name="textType">类型 html/文本</param>
        /// <returns></returns>
        private string GetTextMessageBody(string messageBody, string textType)
        {
            StringBuilder sBody = new StringBuilder();

            sBody.Append("Content-Type: ");
            sBody.Append(textType);
            sBody.Append(";\r\n");
            sBody.Append(" charset=\"");
            // The body is written as a single unbroken base64 line, since Convert.ToBase64String
            // adds no line breaks.
            sBody.Append(Charset.ToLower());
            sBody.Append("\"\r\n");
            sBody.Append("Content-Transfer-Encoding: base64\r\n\r\n");
            sBody.Append(Base64Encode(messageBody));

            return sBody.ToString();
        }

        #region SMTP命令

        private bool SendCommand(string Command)
        {
            if (Command != null && Command.Trim() != "")
            {
                // The password line is recognized by comparing the whole command with its encoded
                // form, so only that exact line is masked in the log.
                if (ESmtp && password != "" && Command == Base64Encode(password) + enter)
                    logs += "******" + enter;
                else
                    logs += Command;
                byte[] WriteBuffer = Utils.CurrentEncoding.GetBytes(Command);

                try
                {
                    ns.Write(WriteBuffer, 0, WriteBuffer.Length);
                }
                catch
                {
                    // A failed write replaces errmsg rather than appending to it.
                    errmsg = "网络连接错误";
                    return false;
                }
            }
            return true;
        }

        private string RecvResponse()
        {
            int StreamSize;
            string ReturnValue = "";
            byte[] ReadBuffer = new byte[1024];

            try
            {
                // This is one Read of at most 1024 bytes, so a reply longer than that, or one
                // arriving in pieces, is cut at whatever this call returns.
                StreamSize = ns.Read(ReadBuffer, 0, ReadBuffer.Length);
            }
            catch
            {
                errmsg = "网络连接错误";
                return "false";
            }

            // Zero bytes read returns an empty string, which SendEmail's greeting check treats as
            // a failure.
            if (StreamSize != 0)
            {
                ReturnValue = Utils.CurrentEncoding.GetString(ReadBuffer).Substring(0, StreamSize);
                logs += ReturnValue;
            }
            return ReturnValue;
        }

        #endregion

        // 发送邮件
        private bool SendEmail()
        {
            try
            {
                // A connect failure stores the full exception text, stack trace included, in
                // errmsg.
                tc = new TcpClient(mailserver, mailserverport);
            }
            catch (Exception e)
            {
                errmsg = e.ToString();
                return false;
            }

            ns = tc.GetStream();
            // The code tables are filled only on the first send, since SMTPCodeAdd cannot run
            // twice.
            if (RightCodeHT.Count == 0)
                SMTPCodeAdd();
            string str = RecvResponse();
            // The greeting must carry a success code, normally 220. The length guard lets a short
            // or empty reply reach the lookup, which then finds nothing.
            if (RightCodeHT[str.Substring(0, str.Length >= 3 ? 3 : str.Length)] == null)
            {
                errmsg = "网络连接失败";
                return false;
            }

            StringBuilder sb = new StringBuilder();
            string[] scr;

            int i;
            if (ESmtp)
            {
                // The expected replies, in order, are 250 to EHLO, 334 to AUTH LOGIN, 334 after
                // the encoded user name and 235 after the encoded password.
                scr = new string[] {
					"EHLO "+mailserver+enter,
					"AUTH LOGIN"+enter,
					Base64Encode(username)+enter,
					Base64Encode(password)+enter
				};

                if (!Dialog(scr, "SMTP服务器验证失败，请核对用户名和密码。"))
                {
                    return false;
                }
            }
            else
            {
                sb.Append("HELO ");
                sb.Append(mailserver);
                sb.Append(enter);
                if (!Dialog(sb.ToString(), ""))
                {
                    return false;
                }
                // Cleared so MAIL FROM starts on an empty builder; on the EHLO path sb was never
                // used and is still empty.
                sb.Remove(0, sb.Length);
            }

            //发送方的地址
            sb.Append("MAIL FROM:<");
            sb.Append(this.From);
            sb.Append(">");
            sb.Append(enter);

            if (!Dialog(sb.ToString(), "发件人地址错误，或不能为空"))
            {
                return false;
            }

            // Ten slots match the limit in AddRecipient; slots past Recipient.Count stay null and
            // Dialog skips them.
            scr = new string[10];
            for (i = 0; i < Recipient.Count; i++)
            {
                scr[i] = "RCPT TO:<" + Recipient[i].ToString() + ">" + enter;
            }
            if (!Dialog(scr, "收件人地址有误"))
            {
                return false;
            }
            // With no blind recipients, all ten slots are null, so this dialog succeeds without
            // sending anything.
            scr = new string[10];
            for (i = 0; i < RecipientBCC.Count; i++)
            {
                scr[i] = "RCPT TO:<" + RecipientBCC[i].ToString() + ">" + enter;
            }
            if (!Dialog(scr, "密件收件人地址有误"))
            {
                return false;
            }

            sb.Remove(0, sb.Length);
            sb.Append("DATA");
            sb.Append(enter);
            // The server must answer 354 before the message text is sent.
            if (!Dialog(sb.ToString(), ""))
            {
                return false;
            }

            sb.Remove(0, sb.Length);
            // The header block begins here. MAIL FROM and RCPT TO decide delivery, while these
            // headers only decide what the reader sees, so blind recipients appear in no header.
            sb.Append("From:");
            sb.Append(StripLineBreaks(FromName));
            sb.Append("<");
            sb.Append(From);
            sb.Append(">");
            sb.Append(enter);

            if (ReplyTo.Trim() != "")
            {
                sb.Append("Reply-To: ");
                sb.Append(StripLineBreaks(ReplyTo));
                sb.Append(enter);
            }

            sb.Append("To:");
            sb.Append(StripLineBreaks(RecipientName));
            sb.Append("<");
            sb.Append(Recipient[0]);
            sb.Append(">");
            sb.Append(enter);

            sb.Append("CC:");
            //一次发送多个收件人
            for (i = 1; i < Recipient.Count; i++)
            {
                sb.Append(Recipient[i].ToString());
                sb.Append("<");
                sb.Append(Recipient[i].ToString());
                sb.Append(">,");
            }
            sb.Append(enter);

            // With the default Charset the subject becomes an encoded word
            // "=?GB2312?B?<base64>?=", so non-ASCII subjects survive; an empty Charset sends the
            // subject raw.
            if (this.Charset == "")
            {
                sb.Append("Subject:");
                sb.Append(Subject);
                sb.Append(enter);
            }
            else
            {
                sb.Append("Subject:");
                sb.Append("=?");
                sb.Append(this.Charset.ToUpper());
                sb.Append("?B?");
                sb.Append(this.Base64Encode(Subject));
                sb.Append("?=");
                sb.Append(enter);
            }

            sb.Append("X-Priority:");
            sb.Append(priority);
            sb.Append(enter);

            sb.Append("X-MSMail-Priority:");
            sb.Append(priority);
            sb.Append(enter);

            sb.Append("Importance:");
            sb.Append(priority);
            sb.Append(enter);

            sb.Append("X-Mailer: Alvoria.Pubclass");
            sb.Append(enter);

            sb.Append("MIME-Version: 1.0");
            sb.Append(enter);

            // GetMessageBody starts with Content-Type lines, so they continue this header block;
            // the blank line inside its output separates headers from body.
            sb.Append(GetMessageBody());
            sb.Append(enter);

            //邮件正文结束
            sb.Append(".");
            sb.Append(enter);
            // A line holding only '.' ends the DATA input. The whole message goes in one command
            // and must be answered with 250.
            if (!Dialog(sb.ToString(), "错误信件信息"))
            {
                return false;
            }

            //退出连接
            sb.Remove(0, sb.Length);
            sb.Append("QUIT");
            sb.Append(enter);
            // QUIT must be answered with 221; only then are the stream and client closed.
            if (!Dialog(sb.ToString(), "断开连接时错误"))
            {
                return false;
            }

            ns.Close();
            tc.Close();
            return true;
        }

        ~TestEmail()
        {
            // Closes whatever SendEmail left open when it returned false before QUIT.
            if (ns != null)
                ns.Close();
            if (tc != null)
                tc.Close();
        }
	}
}
