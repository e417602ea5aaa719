/*
 * Loads the text strings shown to users for one skin. A built-in table of Chinese defaults is
 * filled first. Then each <message key value> entry in the skin's language.config replaces or adds
 * to that table. Finally, each known key is copied into a public string field of the same name.
 * Pages reach an instance through the static Current property, which builds one per template name
 * and stores it in the shared cache; the file is read only inside the constructor. Inside the
 * constructor the skin must be set before the config path can be built, and the defaults must
 * exist before the XML entries and the field copy run.
 */
namespace TalleLor.Components.Utility.SkinLanguage
{
	using System;
	using System.Xml;
	using System.Collections;

	using TalleLor.Components.Business;

	/// <summary>
	/// 模板语言化类。
	/// </summary>
	public class StageLanguage
	{
		/// <summary>
		/// 配置文件名。
		/// </summary>
		public static string ConfigFileName = "language.config";
		/// <summary>
		/// Set once in the constructor from the skin name; the debug fallback in CurrentSkin
		/// applies only while this is still null.
		/// </summary>
		private CYVORIASkin currentSkin = null;
		/// <summary>
		/// Set to true only when language.config does not exist; a file that exists but fails to
		/// parse leaves this false.
		/// </summary>
		private bool haveError = false;
		/// <summary>
		/// The key-to-text table that all load steps share: InitDefaultMessage creates it, the XML
		/// entries overwrite or extend it, and InitMessage then reads it into the fields.
		/// </summary>
		private Hashtable messages = null;		

		/// <summary>
		/// Every field is filled by InitMessage. The empty initial values stay only until the
		/// constructor finishes.
		/// </summary>
		public string Login_Inexistent_Email = "";
		public string Login_Error_Password = "";
		public string GoodsList_NoGoods = "";
		public string Login_Empty_Email = "";
		public string Login_BadFormat_Email = "";
		public string Login_Empty_Password = "";
		public string Member_OrderList_PageTitle = "";
		public string Member_OrderList_EmptyOrderCode = "";
		public string Member_OrderList_Empty = "";
		public string Member_OrderList_SearchOrderEmpty = "";
		public string Member_OrderList_Cancel_Order = "";
		public string Member_OrderList_ViewOrderText = "";
		public string Member_OrderDetail_PageTitle = "";
		public string Member_ConsigneeDetail_PageTitle = "";
		public string Member_ConsigneeList_Empty = "";
		public string Member_ConsigneeList_Delete = "";
		public string Member_ConsigneeList_EditButton_Alt = "";
		public string Member_EditConsignee_EditButtonText = "";
		public string Member_EditConsignee_PageTitle = "";
		public string Member_EditConsignee_EditSuccess = "";
		public string Member_Register_PageTitle = "";
		public string Member_Register_VerifyCodeError = "";
		public string Member_Register_SuccessText = "";
		public string Member_Register_SuccessPageTitle = "";
		public string Member_Login_PageTitle = "";
		public string Member_Favorite_PageTitle = "";
		public string Member_FavoriteList_Empty = "";
		public string Member_FavoriteList_ConfirmDelete = "";
		public string Member_Password_PageTitle = "";
		public string Member_Password_Error = "";
		public string Member_EditEmail_PageTitle = "";
		public string Member_EditEmail_ExistEmail = "";
		public string Member_RepossessPassword_PageTitle = "";
		public string Member_RepossessPassword_Appellation = "";
		public string Member_RepossessPassword_EmailTitle = "";
		public string Member_RepossessPassword_EmailBody = "";
		public string Member_GiftCertificate_NumberError = "";
		public string Member_GiftCertificate_Activation = "";
		public string Member_GiftCertificate_NoActivation = "";
		public string Member_OrderInfo_UsedGCMoney_1 = "";
		public string Member_OrderInfo_UsedGCMoney_2 = "";
		public string Member_OrderInfo_DiscountInfo_1 = "";
		public string Member_OrderInfo_payed ="";
		public string SiteMessage_SendSuccess = "";
		public string SiteMessage_Del = "";
		public string SiteMessage_Shophost = "";
		public string SiteMessage_SendTo = "";
		public string SiteMessage_ComeFrom = "";
		public string SiteMessage_DelSuccess = "";
		public string GoodsCenter_Title = "";
		public string ShowGoods_NotHaveIntroduction = "";
		public string ShowGoods_NotHaveComment = "";
		public string ShowGoods_CommentSuccess = "";
		public string ShowGoods_LackGoods = "";
		public string ShowGoods_IsPresent = "";
		public string ShowGoods_Reply = "";
		public string ShopCart_ClearShopCart = "";
		public string ShopCart_DelGoods = "";
		public string ShopCart_Present = "";
		public string ShopCart_GoodsAmountErrorMessage = "";
		public string ShopCart_GoodsAmountOvertopErrorMessage = "";
		public string ShopCart_Discount = "";
		public string ShopCart_PresentGiftCertificateInfo_1 = "";
		public string Payment_Default = "";
		public string OrderInfo_GoodsDiscountInfo_1 = "";
		public string OrderInfo_GCInfo_1 = "";
		public string HelpCenter_PageTitle = "";
		public string HelpCenter_NotHaveHelp = "";
		public string LeaveWord_PageTitle = "";
		public string LeaveWord_List_Empty = "";
		public string LeaveWord_DefaultAuthor = "";
		public string LeaveWord_ReplyName = "";
		public string LeaveWord_Success = "";
		public string Bulletin_PageTitle = "";
		public string Bulletin_List_Empty = "";
		public string SearchGoodsResult_PageTitle = "";
		public string SeniorSearchGoods_PageTitle = "";
		public string Page_FirstPage = "";
		public string Page_PrePage = "";
		public string Page_NextPage = "";
		public string Page_LastPage = "";
		public string Page_GoToPage = "";
		public string Page_RecordCount = "";
		public string Page_PageLocation = "";
		public string Page_DropDownListText = "";
		public string OrderState = "";
		public string OnlinePayStates = "";
		public string OnlinePayError = "";
		public string ResearchThanks = "";
		public string PromotionGoods_PromotionName = "";
		public string PromotionGoods_Info = "";

		/// <summary>
		/// 初始化StageLanguage。
		/// </summary>
		/// <param name="skinName">模板名。</param>
		public StageLanguage(string skinName)
		{
			// The skin must be assigned before the next call, because InitXmlFileConfig builds the
			// config path from TemplatePath, which goes through CurrentSkin.
			currentSkin = new CYVORIASkin(skinName);
			InitXmlFileConfig();
		}

		/// <summary>
		/// 模板文件夹路径。
		/// </summary>
		public string TemplateRoot
		{
			get
			{
				return CurrentSkin.TemplateRoot;
			}
		}

		/// <summary>
		/// 初始化模板中使用的语言。
		/// </summary>
		private void InitXmlFileConfig()
		{
			// The path is resolved before anything else; for example, a TemplatePath of
			// "Skins/Blue/Lang/" gives "Skins/Blue/Lang/language.config".
			string configFile = this.ConfigFileFullPath;
			// messages is still null on each constructor call, so the defaults are loaded first
			// every time; every key InitMessage reads then exists even when the file is missing or
			// lists only some keys.
			if (messages == null)
				InitDefaultMessage();
			if (SFile.ExistsFile(configFile))
			{
				XmlDocument xd = new XmlDocument();
				// With a null resolver, XmlDocument does not fetch external DTDs or entities that
				// the file refers to.
				xd.XmlResolver = null;
				bool error = false;				
				try
				{
					xd.Load(configFile);
				}
				catch (XmlException ce)
				{
					// The parse error text is written into the current HTTP response in every
					// mode; the edit-template message and the debug rethrow below come in addition
					// to it.
					Utils.Current.Response.Write(ce.Message + "<br>");
					// After a parse failure no file entries are applied, but the defaults still
					// reach the fields through InitMessage. In debug mode the rethrow skips that,
					// the constructor fails, and Current caches nothing.
					error = true;
					if (Utils.IsEditTemplate)
						Utils.Write(configFile + "文件出错<br>" + ce.Message);
					if (Utils.IsDebug)
						throw;
				}

				if (!error)
				{
					// Only <message> elements directly under a <root> document element are read; a
					// file with a different root element name parses without error but changes no
					// text.
					XmlElement messageElement = xd["root"];
					if (messageElement != null)
					{
						// The relative XPath "message" selects only direct children of root, so
						// <message> elements nested deeper are ignored.
						XmlNodeList nodes = messageElement.SelectNodes("message");
						for (int i = 0; i < nodes.Count; i++)
						{
							// A later entry with the same key replaces an earlier one. A key not
							// in the defaults is added to Messages, but no field reads it. An
							// element without a key or value attribute gets a null from
							// Attributes[...] and throws NullReferenceException, which the catch
							// above does not handle. For example, <message key="Page_FirstPage"
							// value="First"/> replaces 首页, so Page_FirstPage becomes "First".
							messages[nodes[i].Attributes["key"].Value] = nodes[i].Attributes["value"].Value;
						}
					}
				}

			}
			else
				haveError = true;
			// Runs after a loaded, a missing or an unparsed file alike (unless debug mode
			// rethrew), so each field ends up holding either its default or the file's value.
			InitMessage(messages);
		}

		/// <summary>
		/// 是否从配置文件中加载语言出错。
		/// </summary>
		public bool HaveError
		{
			get
			{
				// True means the skin has no language.config, so every field holds its built-in
				// default text.
				return haveError;
			}
		}

		/// <summary>
		/// 当前模板。
		/// </summary>
		public static StageLanguage Current
		{
			get
			{
				// One instance is kept per template name; once Config.Current.CurrentTemplate
				// changes, the next call looks under a different cache key and may build a new
				// instance.
				string skinName = Config.Current.CurrentTemplate;				
				string cacheKey = skinName + "_StageLanguage";
				// The language file is read only when this lookup returns null and a new instance
				// is built; an instance found in the cache keeps the text it loaded earlier, even
				// if language.config has changed since.
				object languageObject =  Cache.GetCache(cacheKey);
				StageLanguage language;
				if (languageObject == null)
				{
					language = new StageLanguage(skinName);
					// This line is reached only after the constructor has finished, so a load that
					// rethrew in debug mode caches nothing and the next call tries again.
					Cache.AddCache(cacheKey,language,false);
				}
				else
				{
					language = (StageLanguage)languageObject;
				}
				
				return language;				
			}
		}

		/// <summary>
		/// 当前模板对像。
		/// </summary>
		public CYVORIASkin CurrentSkin
		{
			get
			{
				// The constructor always assigns currentSkin, so this fallback matters only if the
				// field is null; outside debug mode a null is returned as it is.
				if (currentSkin == null && Utils.IsDebug)
					currentSkin = CYVORIASkin.Current;
				return currentSkin;
			}
		}

		/// <summary>
		/// 当前模板的语言文件夹名。
		/// </summary>
		public string TemplatePath
		{
			get
			{
				// This is the folder that ConfigFileFullPath builds on, so the config file is
				// looked up inside the skin's own folder.
				return CurrentSkin.TemplatePath;
			}
		}

		/// <summary>
		/// 语言配置文件的完整路径。
		/// </summary>
		public string ConfigFileFullPath
		{
			get
			{
				// Plain concatenation with no separator added, so TemplatePath must already end
				// with one, or the file name runs into the folder name.
				return this.TemplatePath + ConfigFileName;
			}
		}
		
		/// <summary>
		/// 文本信息集合。
		/// </summary>
		public Hashtable Messages
		{
			get
			{
				// Returns the live table rather than a copy; changes made to it after construction
				// do not reach the string fields, which InitMessage copied once.
				return messages;
			}
		}

		/// <summary>
		/// 获取XML文件中指定节点的值
		/// </summary>
		/// <param name="xd">XML文档</param>
		/// <param name="path">节点路径</param>
		/// <returns>指定节点。</returns>
		public XmlElement GetXmlElement(XmlDocument xd,string[] path)
		{
			// path[0] is looked up on the document itself, so an empty array throws
			// IndexOutOfRangeException before the loop runs.
			XmlElement element = xd[path[0]];
			// Each step takes the first child element with the next name and stops as soon as one
			// is missing, returning null. For example, {"root","message"} gives the first
			// <message> under <root>, or null if either element is absent.
			for (int i=1; i<path.Length && element!= null; i++)
				element = element[path[i]];

			return element;
		}

		/// <summary>
		/// 初始化语言项。
		/// </summary>
		private void InitMessage(Hashtable ht)
		{
			// Each field reads the key spelled as its LanguageKeys member name. A key absent from
			// the table makes ht[...] null, and .ToString() then throws NullReferenceException;
			// that is why InitDefaultMessage must store every key listed here.
			Login_Inexistent_Email = ht[ LanguageKeys.Login_Inexistent_Email.ToString() ].ToString();
			Login_Error_Password = ht[ LanguageKeys.Login_Error_Password.ToString() ].ToString();
			GoodsList_NoGoods = ht[ LanguageKeys.GoodsList_NoGoods.ToString() ].ToString();
			Login_Empty_Email = ht[ LanguageKeys.Login_Empty_Email.ToString() ].ToString();
			Login_BadFormat_Email = ht[ LanguageKeys.Login_BadFormat_Email.ToString() ].ToString();
			Login_Empty_Password = ht[ LanguageKeys.Login_Empty_Password.ToString() ].ToString();
			Member_OrderList_PageTitle = ht[ LanguageKeys.Member_OrderList_PageTitle.ToString() ].ToString();
			Member_OrderList_EmptyOrderCode = ht[ LanguageKeys.Member_OrderList_EmptyOrderCode.ToString() ].ToString();
			Member_OrderList_Empty = ht[ LanguageKeys.Member_OrderList_Empty.ToString() ].ToString();
			Member_OrderList_SearchOrderEmpty = ht[ LanguageKeys.Member_OrderList_SearchOrderEmpty.ToString() ].ToString();
			Member_OrderList_Cancel_Order = ht[ LanguageKeys.Member_OrderList_Cancel_Order.ToString() ].ToString();
			Member_OrderList_ViewOrderText = ht[ LanguageKeys.Member_OrderList_ViewOrderText.ToString() ].ToString();
			Member_OrderDetail_PageTitle = ht[ LanguageKeys.Member_OrderDetail_PageTitle.ToString() ].ToString();
			Member_ConsigneeDetail_PageTitle = ht[ LanguageKeys.Member_ConsigneeDetail_PageTitle.ToString() ].ToString();
			Member_ConsigneeList_Empty = ht[ LanguageKeys.Member_ConsigneeList_Empty.ToString() ].ToString();
			Member_ConsigneeList_Delete = ht[ LanguageKeys.Member_ConsigneeList_Delete.ToString() ].ToString();
			Member_ConsigneeList_EditButton_Alt = ht[ LanguageKeys.Member_ConsigneeList_EditButton_Alt.ToString() ].ToString();
			Member_EditConsignee_EditButtonText = ht[ LanguageKeys.Member_EditConsignee_EditButtonText.ToString() ].ToString();
			Member_EditConsignee_PageTitle = ht[ LanguageKeys.Member_EditConsignee_PageTitle.ToString() ].ToString();
			Member_EditConsignee_EditSuccess = ht[ LanguageKeys.Member_EditConsignee_EditSuccess.ToString() ].ToString();
			Member_Register_PageTitle = ht[ LanguageKeys.Member_Register_PageTitle.ToString() ].ToString();
			Member_Register_VerifyCodeError = ht[ LanguageKeys.Member_Register_VerifyCodeError.ToString() ].ToString();
			Member_Register_SuccessText = ht[ LanguageKeys.Member_Register_SuccessText.ToString() ].ToString();
			Member_Register_SuccessPageTitle = ht[ LanguageKeys.Member_Register_SuccessPageTitle.ToString() ].ToString();
			Member_Login_PageTitle = ht[ LanguageKeys.Member_Login_PageTitle.ToString() ].ToString();
			Member_Favorite_PageTitle = ht[ LanguageKeys.Member_Favorite_PageTitle.ToString() ].ToString();
			Member_FavoriteList_Empty = ht[ LanguageKeys.Member_FavoriteList_Empty.ToString() ].ToString();
			Member_FavoriteList_ConfirmDelete = ht[ LanguageKeys.Member_FavoriteList_ConfirmDelete.ToString() ].ToString();
			Member_Password_PageTitle = ht[ LanguageKeys.Member_Password_PageTitle.ToString() ].ToString();
			Member_Password_Error = ht[ LanguageKeys.Member_Password_Error.ToString() ].ToString();
			Member_EditEmail_PageTitle = ht[ LanguageKeys.Member_EditEmail_PageTitle.ToString() ].ToString();
			Member_EditEmail_ExistEmail = ht[ LanguageKeys.Member_EditEmail_ExistEmail.ToString() ].ToString();
			Member_RepossessPassword_PageTitle = ht[ LanguageKeys.Member_RepossessPassword_PageTitle.ToString() ].ToString();
			Member_RepossessPassword_Appellation = ht[ LanguageKeys.Member_RepossessPassword_Appellation.ToString() ].ToString();
			Member_RepossessPassword_EmailTitle = ht[ LanguageKeys.Member_RepossessPassword_EmailTitle.ToString() ].ToString();
			Member_RepossessPassword_EmailBody = ht[ LanguageKeys.Member_RepossessPassword_EmailBody.ToString() ].ToString();
			Member_GiftCertificate_NumberError = ht[ LanguageKeys.Member_GiftCertificate_NumberError.ToString() ].ToString();
			Member_GiftCertificate_Activation = ht[ LanguageKeys.Member_GiftCertificate_Activation.ToString() ].ToString();
			Member_GiftCertificate_NoActivation = ht[ LanguageKeys.Member_GiftCertificate_NoActivation.ToString() ].ToString();
			Member_OrderInfo_UsedGCMoney_1 = ht[ LanguageKeys.Member_OrderInfo_UsedGCMoney_1.ToString() ].ToString();
			Member_OrderInfo_UsedGCMoney_2 = ht[ LanguageKeys.Member_OrderInfo_UsedGCMoney_2.ToString() ].ToString();
			Member_OrderInfo_DiscountInfo_1 = ht[ LanguageKeys.Member_OrderInfo_DiscountInfo_1.ToString() ].ToString();
			// Each assignment reads its own key, so the order of these lines has no effect; a new
			// field needs both a line here and a default entry in InitDefaultMessage.
			Member_OrderInfo_payed = ht[LanguageKeys.Member_OrderInfo_payed.ToString()].ToString();

			SiteMessage_SendSuccess = ht[ LanguageKeys.SiteMessage_SendSuccess.ToString() ].ToString();
			SiteMessage_Del = ht[ LanguageKeys.SiteMessage_Del.ToString() ].ToString();
			SiteMessage_DelSuccess = ht[ LanguageKeys.SiteMessage_DelSuccess.ToString() ].ToString();
			SiteMessage_Shophost = ht[ LanguageKeys.SiteMessage_Shophost.ToString() ].ToString();
			SiteMessage_SendTo = ht[ LanguageKeys.SiteMessage_SendTo.ToString() ].ToString();
			SiteMessage_ComeFrom = ht[ LanguageKeys.SiteMessage_ComeFrom.ToString() ].ToString();
			GoodsCenter_Title = ht[ LanguageKeys.GoodsCenter_Title.ToString() ].ToString();
			ShowGoods_NotHaveIntroduction = ht[ LanguageKeys.ShowGoods_NotHaveIntroduction.ToString() ].ToString();
			ShowGoods_NotHaveComment = ht[ LanguageKeys.ShowGoods_NotHaveComment.ToString() ].ToString();
			ShowGoods_CommentSuccess = ht[ LanguageKeys.ShowGoods_CommentSuccess.ToString() ].ToString();
			ShowGoods_LackGoods = ht[ LanguageKeys.ShowGoods_LackGoods.ToString() ].ToString();
			ShowGoods_IsPresent = ht[ LanguageKeys.ShowGoods_IsPresent.ToString() ].ToString();
			ShowGoods_Reply = ht[ LanguageKeys.ShowGoods_Reply.ToString() ].ToString();
			HelpCenter_PageTitle = ht[ LanguageKeys.HelpCenter_PageTitle.ToString() ].ToString();
			HelpCenter_NotHaveHelp = ht[ LanguageKeys.HelpCenter_NotHaveHelp.ToString() ].ToString();
			LeaveWord_PageTitle = ht[ LanguageKeys.LeaveWord_PageTitle.ToString() ].ToString();
			LeaveWord_List_Empty = ht[ LanguageKeys.LeaveWord_List_Empty.ToString() ].ToString();
			LeaveWord_DefaultAuthor = ht[ LanguageKeys.LeaveWord_DefaultAuthor.ToString() ].ToString();
			LeaveWord_ReplyName = ht[ LanguageKeys.LeaveWord_ReplyName.ToString() ].ToString();
			LeaveWord_Success = ht[ LanguageKeys.LeaveWord_Success.ToString() ].ToString();
			Bulletin_PageTitle = ht[ LanguageKeys.Bulletin_PageTitle.ToString() ].ToString();
			Bulletin_List_Empty = ht[ LanguageKeys.Bulletin_List_Empty.ToString() ].ToString();
			SearchGoodsResult_PageTitle = ht[ LanguageKeys.SearchGoodsResult_PageTitle.ToString() ].ToString();
			SeniorSearchGoods_PageTitle = ht[ LanguageKeys.SeniorSearchGoods_PageTitle.ToString() ].ToString();
			Page_FirstPage = ht[ LanguageKeys.Page_FirstPage.ToString() ].ToString();
			Page_PrePage = ht[ LanguageKeys.Page_PrePage.ToString() ].ToString();
			Page_NextPage = ht[ LanguageKeys.Page_NextPage.ToString() ].ToString();
			Page_LastPage = ht[ LanguageKeys.Page_LastPage.ToString() ].ToString();
			Page_GoToPage = ht[ LanguageKeys.Page_GoToPage.ToString() ].ToString();
			Page_RecordCount = ht[ LanguageKeys.Page_RecordCount.ToString() ].ToString();
			Page_PageLocation = ht[ LanguageKeys.Page_PageLocation.ToString() ].ToString();
			Page_DropDownListText = ht[ LanguageKeys.Page_DropDownListText.ToString() ].ToString();
			// The field is named OrderState but reads the key OrderStates, so a config entry must
			// use OrderStates to replace it.
			OrderState = ht[ LanguageKeys.OrderStates.ToString() ].ToString();
			OnlinePayStates = ht[ LanguageKeys.OnlinePayStates.ToString() ].ToString();
			OnlinePayError = ht[LanguageKeys.OnlinePayError.ToString()].ToString();
			ShopCart_ClearShopCart = ht[ LanguageKeys.ShopCart_ClearShopCart.ToString() ].ToString();
			ShopCart_DelGoods = ht[ LanguageKeys.ShopCart_DelGoods.ToString() ].ToString();
			ShopCart_Present = ht[ LanguageKeys.ShopCart_Present.ToString() ].ToString();
			ShopCart_GoodsAmountErrorMessage = ht[ LanguageKeys.ShopCart_GoodsAmountErrorMessage.ToString() ].ToString();
			ShopCart_GoodsAmountOvertopErrorMessage = ht[ LanguageKeys.ShopCart_GoodsAmountOvertopErrorMessage.ToString() ].ToString();
			ShopCart_Discount = ht[ LanguageKeys.ShopCart_Discount.ToString() ].ToString();
			ShopCart_PresentGiftCertificateInfo_1 = ht[ LanguageKeys.ShopCart_PresentGiftCertificateInfo_1.ToString() ].ToString();
			Payment_Default = ht[ LanguageKeys.Payment_Default.ToString() ].ToString();
			OrderInfo_GoodsDiscountInfo_1 = ht[ LanguageKeys.OrderInfo_GoodsDiscountInfo_1.ToString() ].ToString();
			OrderInfo_GCInfo_1 = ht[ LanguageKeys.OrderInfo_GCInfo_1.ToString() ].ToString();
			ResearchThanks = ht[LanguageKeys.ResearchThanks.ToString()].ToString();
			PromotionGoods_PromotionName = ht[LanguageKeys.PromotionGoods_PromotionName.ToString()].ToString();
			PromotionGoods_Info = ht[LanguageKeys.PromotionGoods_Info.ToString()].ToString();
		}
		
		/// <summary>
		/// 初始化默认语言。
		/// </summary>
		private void InitDefaultMessage()
		{
			// A fresh table replaces any earlier one, so this call must come before the XML
			// entries are applied, or it would discard them.
			messages = new Hashtable();

			// These defaults are what every field holds whenever language.config is missing,
			// unreadable, or does not list the key.
			messages[ "Login_Inexistent_Email" ] = "抱歉！您所提供的E-MAIL地址不存在，请重新输入！";
			messages[ "Login_Error_Password" ] = "抱歉！您的密码错误，请重新输入！";
			messages[ "GoodsList_NoGoods" ] = "暂无商品！";
			messages[ "Login_Empty_Email" ] = "请输入您的E-MAIL地址！";
			messages[ "Login_BadFormat_Email" ] = "E-MAIL地址格式不正确！";
			messages[ "Login_Empty_Password" ] = "请输入您的密码！";
			messages[ "Member_OrderList_PageTitle" ] = "会员中心-订单管理";
			messages[ "Member_OrderList_EmptyOrderCode" ] = "请输入订单号！";
			messages[ "Member_OrderList_Empty" ] = "暂无订单！";
			messages[ "Member_OrderList_SearchOrderEmpty" ] = "没有符合条件的订单！";
			messages[ "Member_OrderList_Cancel_Order" ] = "确定要取消这个订单吗？";
			messages[ "Member_OrderList_ViewOrderText" ] = "查看";
			messages[ "Member_OrderDetail_PageTitle" ] = "订单详细信息";
			messages[ "Member_ConsigneeDetail_PageTitle" ] = "会员中心-收货人信息";
			messages[ "Member_ConsigneeList_Empty" ] = "暂无信息！";
			messages[ "Member_ConsigneeList_Delete" ] = "确定要删除这条信息吗?";
			messages[ "Member_ConsigneeList_EditButton_Alt" ] = "修改这条信息";
			messages[ "Member_EditConsignee_EditButtonText" ] = "修改";
			messages[ "Member_EditConsignee_PageTitle" ] = "会员中心-修改收货人信息";
			messages[ "Member_EditConsignee_EditSuccess" ] = "操作成功！";
			messages[ "Member_Register_PageTitle" ] = "会员中心-注册";
			messages[ "Member_Register_VerifyCodeError" ] = "验证码无效！";
			messages[ "Member_Register_SuccessText" ] = "恭喜您，注册成功！";
			messages[ "Member_Register_SuccessPageTitle" ] = "会员中心-注册成功";
			messages[ "Member_Login_PageTitle" ] = "会员中心-登录页面";
			messages[ "Member_Favorite_PageTitle" ] = "会员中心-我的收藏夹";
			messages[ "Member_FavoriteList_Empty" ] = "暂无收藏！";
			messages[ "Member_FavoriteList_ConfirmDelete" ] = "确定要删除这条信息吗！";
			messages[ "Member_Password_PageTitle" ] = "会员中心-修改登录密码";
			messages[ "Member_Password_Error" ] = "抱歉！您的密码错误，请重新输入！";
			messages[ "Member_EditEmail_PageTitle" ] = "会员中心-修改E-MAIL地址";
			messages[ "Member_EditEmail_ExistEmail" ] = "非常抱歉！您所填写的E-MAIL已有人使用，请您重新填写！";
			messages[ "Member_RepossessPassword_PageTitle" ] = "会员中心-取回密码";
			messages[ "Member_RepossessPassword_Appellation" ] = "尊敬的用戶，您好！";
			messages[ "Member_RepossessPassword_EmailTitle" ] = "取回密码";
			messages[ "Member_RepossessPassword_EmailBody" ] = "您的密码是：";
			// Some entries use literal key strings and others use LanguageKeys names. Each literal
			// must match the enum member name exactly, or InitMessage finds no value.
			messages[LanguageKeys.Member_GiftCertificate_NumberError.ToString()] = "输入礼券号码或验证码错误,请重新输入!";
			messages[LanguageKeys.Member_GiftCertificate_Activation.ToString()] = "激活成功!";
			messages[LanguageKeys.Member_GiftCertificate_NoActivation.ToString()] = "此礼券已激活!";
			messages[LanguageKeys.Member_OrderInfo_UsedGCMoney_1.ToString()] = "使用礼券金额";
			messages[LanguageKeys.Member_OrderInfo_UsedGCMoney_2.ToString()] = ",需支付金额";
			// Words wrapped in dollar signs, such as $discount$, are kept as literal text; nothing
			// in this class replaces them.
			messages[LanguageKeys.Member_OrderInfo_DiscountInfo_1.ToString()] = "享受$discount$折上折优惠";
			messages[LanguageKeys.Member_OrderInfo_payed.ToString()] = "已支付";

			messages[LanguageKeys.SiteMessage_SendSuccess.ToString()] = "发送成功！";
			messages[LanguageKeys.SiteMessage_Del.ToString()] = "您确定删除吗？";
			messages[LanguageKeys.SiteMessage_DelSuccess.ToString()] = "删除成功！";
			messages[LanguageKeys.SiteMessage_Shophost.ToString()] = "店主";
			messages[LanguageKeys.SiteMessage_SendTo.ToString()] = "发往";
			messages[LanguageKeys.SiteMessage_ComeFrom.ToString()] = "来自";
			messages[ "GoodsCenter_Title" ] = "-商品中心";
			messages[ "ShowGoods_NotHaveIntroduction" ] = "暂无介绍！";
			messages[ "ShowGoods_NotHaveComment" ] = "暂无评论！";
			messages[ "ShowGoods_CommentSuccess" ] = "评论成功！请等待店主审核！";
			messages[ "ShowGoods_LackGoods" ] = "此商品缺货！";
			messages[LanguageKeys.ShowGoods_IsPresent.ToString()] = "对不起，此商品为礼品，不能单独销售。";
			messages[LanguageKeys.ShowGoods_Reply.ToString()] = "回复：";
			messages[ "HelpCenter_PageTitle" ] = "帮助中心";
			messages[ "HelpCenter_NotHaveHelp" ] = "暂无相关帮助！";
			messages[ "LeaveWord_PageTitle" ] = "-客戶留言";
			messages[ "LeaveWord_List_Empty" ] = "暂无留言！";
			messages[ "LeaveWord_DefaultAuthor" ] = "匿名";
			messages[ "LeaveWord_ReplyName" ] = "店主回复：";
			messages[ "LeaveWord_Success" ] = "留言成功！请等待店主回复！";
			messages[ "Bulletin_PageTitle" ] = "公告列表";
			messages[ "Bulletin_List_Empty" ] = "暂无公告！";
			messages[ "SearchGoodsResult_PageTitle" ] = "搜索结果";
			messages[ "SeniorSearchGoods_PageTitle" ] = "高级搜索";
			messages[ "Page_FirstPage" ] = "首页";
			messages[ "Page_PrePage" ] = "上一页";
			messages[ "Page_NextPage" ] = "下一页";
			messages[ "Page_LastPage" ] = "尾页";
			messages[ "Page_GoToPage" ] = "跳转到";
			// The tokens $RecordCount$, $CurrentPage$, $PageCount$ and $Index$ are stored
			// unchanged, so a replacement text in the file should keep the same token spelling.
			messages[ "Page_RecordCount" ] = "共[$RecordCount$]条记录";
			messages[ "Page_PageLocation" ] = "[$CurrentPage$/$PageCount$]页";
			messages[ "Page_DropDownListText" ] = "第$Index$页";
			// The states are stored as one string with '|' between them; this class keeps the
			// string whole and does not split it.
			messages[ "OrderStates" ] = "全部|未确定|等待付款|已付款|已发货|取消";
			// Like OrderStates, this is one '|'-separated string copied into its field as it is.
			messages[ "OnlinePayStates" ] = "银行转帐|等待付款|支付成功";
			messages[LanguageKeys.OnlinePayError.ToString()]="支付失败,请重新支付!";
			messages[LanguageKeys.ShopCart_ClearShopCart.ToString()] = "您确定要清空购物车吗?";
			messages[LanguageKeys.ShopCart_DelGoods.ToString()] = "确定要删除此商品吗？";
			messages[LanguageKeys.ShopCart_Present.ToString()] = "礼品";
			messages[LanguageKeys.ShopCart_GoodsAmountErrorMessage.ToString()] = "*(必填)";
			messages[LanguageKeys.ShopCart_GoodsAmountOvertopErrorMessage.ToString()] = "*超过库存数量";
			messages[LanguageKeys.ShopCart_Discount.ToString()] = "折优惠";
			messages[LanguageKeys.ShopCart_PresentGiftCertificateInfo_1.ToString()] = "您购买的商品已经可以获得一张$giftCertificateName$,交易成功后，请注意查看您的礼券帐户。祝您购物愉快！";
			messages[LanguageKeys.Payment_Default.ToString()] = "默认";
			messages[LanguageKeys.OrderInfo_GoodsDiscountInfo_1.ToString()] = "亲爱的$userGroupName$：您现在直接提交订单即可享受$discount$折上折优惠！";
			messages[LanguageKeys.OrderInfo_GCInfo_1.ToString()] = "您在购买价值$money$的商品就可以使用此礼券!";
			messages[LanguageKeys.ResearchThanks.ToString()] = "谢谢您的参与！";
			// The leading space is part of the value and is copied into the field unchanged, as it
			// is in the PromotionGoods_Info text below.
			messages[LanguageKeys.PromotionGoods_PromotionName.ToString()] = " 购物满$minConsumeMoney$ + $appendMoney$送$goodsName$";
			messages[LanguageKeys.PromotionGoods_Info.ToString()] = " 您再购买价值$money$的商品,就可以选这个礼品了!";
		}
	}
}
