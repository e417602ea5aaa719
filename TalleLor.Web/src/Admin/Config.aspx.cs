using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Controls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;
using TalleLor.Components.Configs;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Configs;
using Submit = TalleLor.Components.Utility.Submit;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// Config 的摘要说明。
	/// </summary>
	public class AdminConfig : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Carries the list string between client script and server. InitQQList fills it, and
		/// Add_ServerClick stores whatever value is posted back.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden qqList;
		
		protected System.Web.UI.HtmlControls.HtmlInputText WebName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RWebName;
		protected System.Web.UI.HtmlControls.HtmlInputText WebUrl;
		protected System.Web.UI.WebControls.RequiredFieldValidator RWebUrl;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReWebUrl;
		protected System.Web.UI.HtmlControls.HtmlInputText WebPrincipal;
		protected System.Web.UI.WebControls.RequiredFieldValidator RWebPrincipal;
		protected System.Web.UI.HtmlControls.HtmlInputText Telephone;
		protected System.Web.UI.WebControls.RequiredFieldValidator RTelephone;
		protected System.Web.UI.HtmlControls.HtmlInputText Email;
		protected System.Web.UI.WebControls.RequiredFieldValidator REmail;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReEmail;
		protected System.Web.UI.WebControls.TextBox Logo;
		protected HtmlEditor Copyright;
		protected System.Web.UI.WebControls.RadioButtonList ShopOnOff;
		protected System.Web.UI.HtmlControls.HtmlInputText Reason;
		protected System.Web.UI.WebControls.RequiredFieldValidator RReason;
		protected System.Web.UI.WebControls.RadioButtonList IsShowStat;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Add;
		protected System.Web.UI.HtmlControls.HtmlInputButton upfile;
		protected System.Web.UI.HtmlControls.HtmlInputText IndexTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RIndexTitle;
		protected System.Web.UI.HtmlControls.HtmlTextArea IndexMeta;
		protected System.Web.UI.WebControls.RequiredFieldValidator RIndexMeta;
		protected System.Web.UI.HtmlControls.HtmlTextArea IndexMetaKeywords;
		protected System.Web.UI.WebControls.RequiredFieldValidator RIndexMetaKeyword;
		protected System.Web.UI.WebControls.RadioButtonList WaterMark;
		protected System.Web.UI.WebControls.RadioButtonList reNameUploadFile;
		protected System.Web.UI.HtmlControls.HtmlInputText BulletinCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RBulletinCount;
		protected System.Web.UI.HtmlControls.HtmlInputText RecommendGoodsCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RRecommendGoodsCount;
		protected System.Web.UI.HtmlControls.HtmlInputText RecentGoodsCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RRecentGoodsCount;
		protected System.Web.UI.HtmlControls.HtmlInputText HotGoodsCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RHotGoodsCount;
		protected System.Web.UI.HtmlControls.HtmlInputText SearchCountPerPage;
		protected System.Web.UI.WebControls.RequiredFieldValidator RSearchCountPerPage;
		protected System.Web.UI.HtmlControls.HtmlInputText GoodsPhotoWidth;
		protected System.Web.UI.WebControls.RequiredFieldValidator RGoodsPhotoWidth;
		protected System.Web.UI.WebControls.RequiredFieldValidator RSmtpServer;
		protected System.Web.UI.WebControls.RequiredFieldValidator RSmtpAcount;
		protected System.Web.UI.WebControls.DropDownList WaterType;
		protected System.Web.UI.WebControls.DropDownList Transparence;
		protected System.Web.UI.WebControls.TextBox Water;
		protected System.Web.UI.WebControls.Literal Message;
		protected System.Web.UI.WebControls.TextBox WaterImage;
		protected System.Web.UI.WebControls.DropDownList WaterPosition;
		protected System.Web.UI.WebControls.RangeValidator RgGoodsPhotoWidth;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator RgRecommendGoods;
		protected System.Web.UI.WebControls.RangeValidator RgRecentGoods;
		protected System.Web.UI.WebControls.RangeValidator RgHotGoods;
		protected System.Web.UI.WebControls.RangeValidator RgSearchGoods;
		protected System.Web.UI.HtmlControls.HtmlInputButton UpWaterImage;
		protected System.Web.UI.WebControls.TextBox textColor;
		protected System.Web.UI.WebControls.TextBox textFont;
		protected System.Web.UI.WebControls.TextBox textSize;
	

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// StyleID is set on every request, outside the IsPostBack branch, unlike the editor
			// settings in InitAttribute.
			Copyright.StyleID = "styleID";

			Page.SmartNavigation = false;
			TextAttributes();
			// Runs on every request, so client script can find Logo, ShopOnOff and qqList by their
			// generated client IDs after postbacks too.
			InitScript();

			if (!IsPostBack) 
			{
				InitData();
				InitAttribute(); 
				InitQQList();             
			}
		}

		private void InitQQList()
		{
			QQConfig config = new QQConfig();
			qqList.Value = config.QQListString;
			// The same string is also exposed to client script as the global variable qqs.
			Page.RegisterClientScriptBlock("QQList","<script>var qqs = \"" + config.QQListString + "\";</script>");
		}

		private void InitAttribute() 
		{
  
			Copyright.Width = 600;//设置HtmlEdit的宽度
			Copyright.Height = 100;//设置HtmlEdit的高度
			Copyright.FormBar = false;//是否显示窗体工具条
			Copyright.InsertBar = true;//是否显示插入工具条
			Copyright.TableBar = true;//是否显示表格工具条
			Copyright.SnapBar = true;//是否显示贴图工具条
			Copyright.SpecialCharBar = true;//是否显示插入特殊字符工具条
			Copyright.OptionBar = true;//是否显示编辑选项工具条
			Copyright.OtherOptionBar = true;//是否显示其他选项工具条
			Copyright.CommStyleBar = true;//是否显示字体样式工具条
      
		}

		private void InitScript()
		{
			// Builds con, a client-side map from each server ID to its ClientID; for example,
			// con['Logo'] holds the id that Logo renders with.
			StringBuilder strScript = new StringBuilder("<script>var con = Array();" +
				"con['" + Logo.ID + "'] = '" + Logo.ClientID + "';" +
				"con['" + ShopOnOff.ID + "'] = '" + ShopOnOff.ClientID + "';");
			
			strScript.Append("con['qqList'] = '" + qqList.ClientID + "';");

			strScript.Append("</script>");

			Page.RegisterStartupScript("con",strScript.ToString());
		}

		private void InitData()
		{
			BasicConfig config = new BasicConfig();

			WebName.Value = config.ShopName;
			WebPrincipal.Value = config.ShopPrincipal;
			Telephone.Value = config.Telephone;
			Email.Value = config.Email;
			Logo.Text = config.Logo;
			Copyright.Text = config.Copyright;
			WebUrl.Value = config.ShopUrl;
			
			OtherConfig config1 = new OtherConfig();

			ShopOnOff.SelectedValue = config1.ShopOnOff;
			
			// Reason is filled only when ShopOnOff is "0", and the save path writes OffReason
			// under the same condition.
			if (config1.ShopOnOff == "0") 
			{
				Reason.Value = config1.OffReason;
			}

			// The bool becomes "true" or "false", which must match an item value of IsShowStat;
			// Add_ServerClick turns the selection back into a bool with Convert.ToBoolean.
			IsShowStat.SelectedValue = config1.IsShowStat.ToString().ToLower();
		}

		private void TextAttributes()
		{
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// Creates the hidden field when none was supplied, so InitScript, InitQQList and the
			// save code can use qqList without a null check.
			if (qqList == null) 
			{
				qqList = new HtmlInputHidden();
			}

			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			// The SiteAdmin check runs here, after base.OnInit and ahead of Page_Load and the
			// click handler.
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

		private void IsHaveAuth()
		{
			CheckAuth(AuthorityName.SiteAdmin);
		}

		protected void Add_ServerClick(object sender, System.EventArgs e)
		{								
			BasicConfig basicConfig = new BasicConfig();
			basicConfig.ShopName = WebName.Value;
			basicConfig.ShopPrincipal = WebPrincipal.Value;
			basicConfig.Telephone = Telephone.Value;
			basicConfig.Email = Email.Value;

			string url = Logo.Text;
			string urlmatch = "http://([\\w-]+\\.)+[\\w-]+(/[\\w- ./?%&amp;=]*)?";//验证URL

				if (Regex.IsMatch(url,urlmatch))					//如果是URL,则保存远程URL
				{
					string uploadpathname = SFile.UploadFilePath;
					// The local target is the upload folder plus the name GetFileNameFromPath
					// takes from the URL. The same name builds the stored relative logo path and
					// the file record below.
					uploadpathname += SFile.GetFileNameFromPath(url);
					
					TWeb.DownLoadFile(url,uploadpathname);
					
					basicConfig.Logo = "/" + SFile.UploadFilePathForAbsolute + "/" + SFile.GetFileNameFromPath(url);	//保存相对图片路径

					SFile mfile = new SFile();					//设置为上传图片
					// Registers the downloaded image as an uploaded file through GetNewFile and
					// AddFile.
					mfile = mfile.GetNewFile("/" + SFile.GetFileNameFromPath(url));
					mfile.AddFile();
				}
				else
				{
					basicConfig.Logo = url;
				}

			basicConfig.Copyright = Copyright.Text;

			// Only the fields above were assigned to this new BasicConfig, so ShopUrl still holds
			// the value it was constructed with. Comparing that value with WebUrl decides whether
			// Submit.Update runs after the save.
			bool IsModifyURL = false;
			if (basicConfig.ShopUrl != WebUrl.Value)
			{
				basicConfig.ShopUrl = WebUrl.Value;
				IsModifyURL = true;						//域名已修改；
			}

			basicConfig.Update();

			if (IsModifyURL) //如果修改了域名则提交更新
			{
				UpdateConfig upc = new UpdateConfig();
				Submit uc = new Submit();
				// The key for Submit is built by Utils.CreateUserKey from Utils.Domain, then
				// Update sends it.
				uc.UserKey = Utils.CreateUserKey(Utils.Domain);
				uc.Update();
			}	
			
			OtherConfig otherconfig = new OtherConfig();

			otherconfig.ShopOnOff = ShopOnOff.SelectedValue;
			// OffReason is assigned only when ShopOnOff is "0"; otherwise this instance keeps the
			// value it was constructed with.
			if (ShopOnOff.SelectedValue == "0")
			{
				otherconfig.OffReason = Reason.Value;
			}

			otherconfig.IsShowStat = Convert.ToBoolean(IsShowStat.SelectedValue);			
			otherconfig.Update();

			QQConfig qqconfig = new QQConfig();
			// The value posted back from the client is stored, so any edits page script made to
			// the list are saved.
			qqconfig.QQListString = qqList.Value;
			qqconfig.Update();
			
			MessageBox.Show(this,"保存成功！");
		}

		protected void ShopOnOff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}
	}
}
