/*
 * User control that creates, updates or deletes one user group, chosen by the id and dt query
 * values. Page_Load calls InitUG on every request, so ug exists before buttonOK_Click runs. The
 * form is filled from ug only on the first load. Saving copies the form back into ug with two
 * sentinels: a discount of 100 means no discount, and a JifenLimit of -1 records that jifenSet2
 * was chosen. Insert and update both redirect to UserGroup.aspx. The startup script gives client
 * handlers the ids of the radio, checkbox and discount box.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Web.UI.WebControls;

using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

using TalleLor.Controls;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Admin.Ascx
{
	using UserGroup = TalleLor.Components.Business.UserGroup;
	public class AddUserGroup : CalveLiaControl
	{
        protected CheckBoxList cblAuth;

        private UserGroup ug;
    
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.TextBox txtGroupName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.TextBox txtGroupDescrip;
        protected System.Web.UI.WebControls.CheckBox isDiscount;
        protected System.Web.UI.WebControls.TextBox txtDiscount;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator rev1;
        protected System.Web.UI.WebControls.TextBox money;
        protected System.Web.UI.WebControls.TextBox jifen;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator rev2;
        protected System.Web.UI.WebControls.RegularExpressionValidator rev3;
        protected System.Web.UI.WebControls.TextBox txtOverMoney;
		protected System.Web.UI.WebControls.RadioButton jifenSet1;
		protected System.Web.UI.WebControls.RadioButton jifenSet2;
		protected System.Web.UI.WebControls.TextBox JifenLimit;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
		protected System.Web.UI.WebControls.RegularExpressionValidator rev4;
		protected System.Web.UI.WebControls.TextBox goodsMoney;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator rev5;
		protected System.Web.UI.WebControls.Button buttonOK;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitUG();
			
			if(!IsPostBack)
			{
				InitAttribute();
			}
			Script();
		}

		private void InitUG()
        {
            // An id of 0 means a new group that has not been saved, and ug.ID stays 0 until
            // Insert.
            int id = Utils.GetID(Request.QueryString["id"]);

            if (id == 0)
            {
                ug = new UserGroup();
            }
            else
            {
                ug = new UserGroup(id);
				// With dt=1 the group is deleted with Delete(false). Back's Response.Redirect then
				// ends the response, so the button relabel and the rest of the page do not run.
				if(Request.QueryString["dt"] == "1")
				{
					ug.Delete(false);
					Back();
				}
                buttonOK.Text = "更新";
            }
        }

        private void Back()
        {
            Response.Redirect("UserGroup.aspx");
        }

        private void InitAttribute()
        {
			// Group 1 keeps the jifenSet radios disabled, so its jifen mode cannot be switched
			// from this form.
			if(ug.ID == 1)
			{
				jifenSet1.Enabled = false;
				jifenSet2.Enabled = false;
			}

            txtGroupName.Text = ug.Name;
            txtGroupDescrip.Text = ug.Description;
			
			// A discount of exactly 100 is stored for "no discount", so the checkbox is cleared
			// and the discount box disabled and left empty. Any other value, for example 95,
			// checks the box and shows 95.
			if (ug.Setting.GoodsDiscount == 100F)
			{
				isDiscount.Checked = false;
				txtDiscount.Enabled = false;
			}
			else
			{
				isDiscount.Checked = true;
				txtDiscount.Text = ug.Setting.GoodsDiscount.ToString();
			}
			
			money.Text = ug.Setting.MoneySetting.ToString();
            jifen.Text = ug.Setting.JifenSetting.ToString();

			// With JifenLimit -1, only jifenSet2 is checked and the limit and ShoppingMoney boxes
			// stay empty. Otherwise both values are shown.
			if(ug.JifenLimit == -1)
			{
				jifenSet2.Checked = true;
			}
			else
			{
				jifenSet1.Checked = true;
				JifenLimit.Text = ug.JifenLimit.ToString();
				goodsMoney.Text = ug.ShoppingMoney.ToString();
			}
        }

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
			this.buttonOK.Click += new EventHandler(buttonOK_Click);
		}
		#endregion

		private void buttonOK_Click(object sender, EventArgs e)
		{
			ug.Name = this.txtGroupName.Text;
			ug.Description = this.txtGroupDescrip.Text;
			
			if(isDiscount.Checked)
			{
				// Convert.ToSingle and the Convert.ToInt32 calls below throw FormatException on
				// text that is not a number.
				float discount = Convert.ToSingle(txtDiscount.Text);
				ug.Setting.GoodsDiscount = discount;
			}
			else
			{
				ug.Setting.GoodsDiscount = 100F;
			}
         
			ug.Setting.MoneySetting = Convert.ToInt32(money.Text);
			ug.Setting.JifenSetting = Convert.ToInt32(jifen.Text);
			
			// When jifenSet2 is chosen, only JifenLimit is set to -1, and ShoppingMoney keeps its
			// loaded value.
			if(jifenSet1.Checked)
			{
				ug.JifenLimit = Convert.ToInt32(JifenLimit.Text);
				ug.ShoppingMoney = Convert.ToInt32(goodsMoney.Text);
			}
			else
			{
				ug.JifenLimit = -1;
			}
				
            // The duplicate-name check runs only for new groups, so renaming an existing group is
            // not checked here.
            if (ug.ID == 0)
            {
                if (ug.CheckUserGroup(ug.Name))
                {
					// This returns without redirecting, so the form stays filled for correction.
					MessageBox.Show(this.Page, "此会员组名已存在,请重新填写！");
                    return;
                }
                else
                {
					ug.Insert();
                    Back();
                }
            }
            else
            {
                ug.Update();
                Back();
            }
		}
		/// <summary>
		/// This runs on every request, because startup scripts and these attributes are needed on
		/// each rendering. The global variables radio, checkbox and c carry the rendered ClientIDs,
		/// so the named client functions can find the controls whatever naming container prefixes
		/// the ids. The key "radioCheck" registers the block once per page.
		/// </summary>
		private void Script()
		{
			jifenSet1.Attributes["onclick"] = "Radio_Click()";
			jifenSet2.Attributes["onclick"] = "Radio_Click()";
			isDiscount.Attributes["onclick"] = "CheckBox_Click()";
			txtDiscount.Attributes["onblur"] = "discountCheck()";
			StringBuilder sb = new StringBuilder();
			sb.Append("<script>");
			sb.Append(string.Format("var radio = document.getElementById('{0}');",jifenSet1.ClientID));
			sb.Append(string.Format("var checkbox = document.getElementById('{0}');",isDiscount.ClientID));
			sb.Append(string.Format("var c = document.getElementById('{0}');",txtDiscount.ClientID));
			sb.Append("</script>");
			Page.RegisterStartupScript("radioCheck",sb.ToString());
		} 
	}
}
