/*
 * Admin form for adding, editing or deleting one goods provider record, chosen by the ID from
 * Utils.GetID(). On the first load, InitData does one of three things: it deletes and redirects
 * when ty=1, fills the text boxes from the stored record, or leaves them empty in add mode. On
 * submit the record is reloaded, overwritten from the boxes, and then inserted or updated before
 * redirecting to the provider list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Admin.Ascx
{
	using GoodsProvider = TalleLor.Components.Business.GoodsProvider;
	/// <summary>
	///		GoodsProviderEdit 的摘要说明。
	/// </summary>
	public class GoodsProviderEdit : CalveLiaControl
	{
		private GoodsProvider gp;
		/// <summary>
		/// Provider ID, read on every load; zero means a new record.
		/// </summary>
		private long id;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.TextBox realName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox tel;
		protected System.Web.UI.WebControls.TextBox address;
		protected System.Web.UI.WebControls.TextBox email;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox qq;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.TextBox msn;
		protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
		protected System.Web.UI.WebControls.TextBox homePage;
		protected System.Web.UI.WebControls.CheckBox isEncrypt;
		protected System.Web.UI.WebControls.TextBox key;
		protected System.Web.UI.WebControls.CustomValidator checkKey;
		protected System.Web.UI.WebControls.TextBox backup;
		protected System.Web.UI.WebControls.Button submit;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			id = Utils.GetID();
			if(!IsPostBack)
			{
				InitData();
			}
		}

		#region 数据初始化
		private void InitData()
		{
			bool isInsert = true;
			this.gp = new GoodsProvider();
			// A nonzero ID with ty=1 deletes the record at once, and the form is never rendered.
			if(id!=0)
			{
				if(Request.QueryString["ty"]=="1")
				{
					gp.Delete((int)id);
					Response.Redirect("GoodsProvider.aspx");
					return;
				}
				gp = new GoodsProvider((int)id);
				// If the record can't be loaded, isInsert stays true and the form opens empty in
				// add mode.
				if(!gp.HaveError)
				{
					isEncrypt.Checked = gp.IsEncrypt == 0?false:true;
					realName.Text = gp.RealName;
					tel.Text = gp.Tel;
					address.Text = gp.Address;
					email.Text = gp.EMail;
					qq.Text = gp.QQ;
					msn.Text = gp.MSN;
					homePage.Text = gp.HomePage;
					backup.Text = gp.Backup;
					isInsert = false;
				}
			}
			if(isInsert)
			{
				submit.Text = "添加";
			}
		}

		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			

		}
		#endregion

		protected void submit_Click(object sender, System.EventArgs e)
		{
			bool isInsert = true;
			// gp is rebuilt on each postback because the field holds nothing from the first
			// request. A nonzero ID whose record reports an error still ends in Insert, using the
			// instance that failed to load.
			if(id!=0)
			{
				gp = new GoodsProvider((int)id);
				if(!gp.HaveError)
				{
					isInsert = false;
				}
			}
			else
			{
				gp = new GoodsProvider();
			}
			// Checked calls SetEncrypt; unchecked stores 0, the value InitData reads as not
			// encrypted.
			if(this.isEncrypt.Checked)
			{
				gp.SetEncrypt();
			}
			else
			{
				gp.IsEncrypt = 0;
			}
			gp.RealName = this.realName.Text;
			gp.Tel = this.tel.Text;
			gp.Address = this.address.Text;
			gp.EMail = this.email.Text;
			gp.QQ = this.qq.Text;
			gp.MSN = this.msn.Text;
			gp.HomePage = this.homePage.Text;
			gp.Backup = this.backup.Text;
			if(isInsert)			
				gp.Insert();
			else
				gp.Update();
			Response.Redirect("GoodsProvider.aspx");
		}

	}
}
