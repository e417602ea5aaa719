/*
 * Loads a snapshot of shop settings from the shared Config's BasicInfo table, exposes them for
 * editing as properties, and writes them back through Update. The constructor sets config through
 * InitConfig and copies each entry into a field as a string, except the statistics flag, which
 * becomes a bool. Edits stay in the fields until Update copies all nine values back and calls
 * config.Update to persist them.
 */
using System;

using TalleLor.Components;
using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.Configs
{
	/// <summary>
	/// OtherConfig
	/// </summary>
	public class OtherConfig : BaseConfig
	{

		private string smtpServer = "";
		private string smtpAccount = "";
		private string smtpPassword = "";
		private string shopOnOff = "";
		private string offReason = "";
		private string emailNotify = "";
		private string emailHidden = "";
		private string processLackGoods = "";
		private bool isShowStat = false;


		/// <summary>
		/// 默认构造函数
		/// </summary>
		public OtherConfig()
		{
			// InitConfig must run first because LoadOtherConfig reads through config, which stays
			// null until then.
			InitConfig();
			LoadOtherConfig();
		}

		/// <summary>
		/// 读取其他设置
		/// </summary>
		private void LoadOtherConfig()
		{
			smtpServer=config.BasicInfo[BasicConfigNames.SmtpServerName].ToString();
			smtpAccount=config.BasicInfo[BasicConfigNames.SmtpUserName].ToString();
			smtpPassword=config.BasicInfo[BasicConfigNames.SmtpPassword].ToString();
			shopOnOff=config.BasicInfo[BasicConfigNames.ShopOnOff].ToString();
			offReason=config.BasicInfo[BasicConfigNames.OffReason].ToString();
			emailNotify=config.BasicInfo[BasicConfigNames.EmailNotify].ToString();
			emailHidden=config.BasicInfo[BasicConfigNames.EmailHide].ToString();
			processLackGoods=config.BasicInfo[BasicConfigNames.ProcessLackGoods].ToString();
			// Convert.ToBoolean returns false for a null entry, accepts "True" or "False" in any
			// case, and throws FormatException for any other string.
			isShowStat=Convert.ToBoolean(config.BasicInfo[BasicConfigNames.ShowStat]);
		}

		/// <summary>
		/// 保存其他设置
		/// </summary>
		public void Update()
		{
			// Fetches Config.Current again, so the values go into whatever instance it returns
			// now, not necessarily the one captured at construction.
			InitConfig();
			config.BasicInfo[BasicConfigNames.SmtpPassword] = smtpPassword;
			config.BasicInfo[BasicConfigNames.SmtpServerName] = smtpServer;
			config.BasicInfo[BasicConfigNames.SmtpUserName] = smtpAccount;
			config.BasicInfo[BasicConfigNames.ShopOnOff] = shopOnOff ;
			config.BasicInfo[BasicConfigNames.OffReason] = offReason ;
			config.BasicInfo[BasicConfigNames.EmailNotify] = emailNotify ;
			config.BasicInfo[BasicConfigNames.EmailHide] = emailHidden;
			config.BasicInfo[BasicConfigNames.ProcessLackGoods] = processLackGoods;
			// Stored as a bool, while the other eight settings are stored as strings;
			// LoadOtherConfig converts it back with Convert.ToBoolean.
			config.BasicInfo[BasicConfigNames.ShowStat] = isShowStat;
			config.Update();
		}

		/// <summary>
		/// SMTP服务器名称
		/// </summary>
		public string SmtpServer
		{ 
			get{ return smtpServer; }
			set{ smtpServer = value; }
		}
		/// <summary>
		/// SMTP用户账号
		/// </summary>
		public string SmtpAccount
		{ 
			get{ return smtpAccount; }
			set{ smtpAccount = value; }
		}
		
		/// <summary>
		/// SMTP密码
		/// </summary>
		public string SmtpPassword
		{ 
			get{ return smtpPassword; }
			set{ smtpPassword = value; }
		}


		/// <summary>
		/// 网店是否关闭
		/// </summary>
		public string ShopOnOff
		{ 
			get{ return shopOnOff; }
			set{ shopOnOff = value; }
		}

		/// <summary>
		/// 关闭原因
		/// </summary>
		public string OffReason
		{ 
			get{ 
				// The input prompt text is swapped for a default message on read, and the field
				// itself is overwritten, so a later Update saves the default message instead of
				// the prompt.
				if (offReason=="请输入您暂时关闭的原因")
					offReason="网店正在维护，请稍后访问！";
				return offReason; 
			}
			set{ offReason = value; }
		}

		/// <summary>
		/// 邮件提醒
		/// </summary>
		public string EmailNotify
		{ 
			get{ return emailNotify; }
			set{ emailNotify = value; }
		}

		/// <summary>
		/// 是否为登录会员隐藏邮件订阅功能
		/// </summary>
		public string EmailHidden
		{ 
			get{ return emailHidden; }
			set{ emailHidden = value; }
		}

		/// <summary>
		/// 缺货处理方式
		/// </summary>
		public string ProcessLackGoods
		{ 
			get{ return processLackGoods; }
			set{ processLackGoods = value; }
		}

		public bool IsShowStat
		{ 
			get{ return isShowStat; }
			set{ isShowStat = value; }
		}
		


	}
}
