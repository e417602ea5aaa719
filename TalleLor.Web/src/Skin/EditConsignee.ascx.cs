/*
 * Member page for adding or editing one consignee of the signed-in user, whose id is read from
 * cookie index 0. Without cid the form starts empty and submitting inserts a new consignee. With
 * cid the first load fills the form and submitting updates it, but only when the stored UserID
 * matches the cookie id. Both successful paths show a message and redirect to MemberShip.aspx?c=2.
 */
using System;
using System.Security.Cryptography;

using TalleLor.Components;
using TalleLor.Components.Utility;

using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
using TalleLor.Controls;

namespace TalleLor.Web.Skin
{
	using Consignee = TalleLor.Components.Business.Consignee;
	public class EditConsignee : CalveLiaControlFullPage
	{
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected MainHeader MainHeader;
		protected LeftMenu LeftMenu;
	
		protected System.Web.UI.WebControls.Literal CurrentUser;

		protected System.Web.UI.HtmlControls.HtmlInputText Name;
		protected System.Web.UI.WebControls.RequiredFieldValidator RName;
		protected System.Web.UI.HtmlControls.HtmlInputText Address;
		protected System.Web.UI.WebControls.RequiredFieldValidator RAddress;
		protected System.Web.UI.HtmlControls.HtmlInputText ZipCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator RZipCode;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReZipCode;
		protected System.Web.UI.HtmlControls.HtmlInputText Telephone;
		protected System.Web.UI.HtmlControls.HtmlInputText Email;
		protected System.Web.UI.WebControls.RequiredFieldValidator REmail;
		protected System.Web.UI.WebControls.RegularExpressionValidator ReEmail;
		protected System.Web.UI.HtmlControls.HtmlInputSubmit Add;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

		protected MainFooter MainFooter;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The title is bound on every request, postbacks included.
			BinderTitle(Language.Member_EditConsignee_PageTitle);

			if(!IsPostBack) InitData();
		}

		void InitData()
		{
			// Only edits are prefilled, so CurrentUser and the edit button text are set only when
			// cid is present.
			if(Request.QueryString["cid"] != null) InitControls();
		}

		void InitControls()
		{
			BinderLiteral(CurrentUser,User.GetUserCookie(1));

			Add.Value = Language.Member_EditConsignee_EditButtonText;

			// A non-numeric cid makes Convert.ToInt32 throw.
			Consignee consignee = new Consignee(Convert.ToInt32(Request.QueryString["cid"]));
			// When the consignee belongs to another user, the form stays empty, but CurrentUser
			// and the button text are already set.
			if(consignee.UserID != Convert.ToInt32(User.GetUserCookie(0))) return;
			
			Name.Value = consignee.Name;
			Address.Value = consignee.Address;
			Email.Value = consignee.Email;
			ZipCode.Value = consignee.ZipCode;
			Telephone.Value = consignee.Telephone;
		}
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
			this.Add.ServerClick += new System.EventHandler(this.add_ServerClick);
		}

			private void add_ServerClick(object sender, System.EventArgs e)
			{
				Consignee consignee;

				// This branches on cid presence, the same way InitData does, so a form opened for
				// editing posts back as an update.
				if(Request.QueryString["cid"] == null)
				{
					consignee = new Consignee();

					consignee.UserID = Convert.ToInt32(User.GetUserCookie(0));
					consignee.Name = Name.Value;
					consignee.Address = Address.Value;
					consignee.Email = Email.Value;
					consignee.ZipCode = ZipCode.Value;
					consignee.JoinDate = System.DateTime.Now;
					consignee.Telephone = Telephone.Value;
					consignee.Insert();
				}
				else
				{
					consignee = new Consignee(Convert.ToInt32(Request.QueryString["cid"]));
					// An owner mismatch returns without a message or redirect, so nothing is
					// saved.
					if(consignee.UserID != Convert.ToInt32(User.GetUserCookie(0))) return;
					
					consignee.Name = Name.Value;
					consignee.Email = Email.Value;
					consignee.Address = Address.Value;
					consignee.Telephone = Telephone.Value;
					consignee.ZipCode = ZipCode.Value;
					// JoinDate is reset to the current time on every edit, not just on insert.
					consignee.JoinDate = System.DateTime.Now;
					consignee.Update();
				}
				
				// Reached after either branch, whether Insert or Update ran.
				MessageBox.ShowAndRedirect(this.Page,Language.Member_EditConsignee_EditSuccess,"MemberShip.aspx?c=2");
			}
	}
}
