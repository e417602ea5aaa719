/*
 * Collects the shipping contact, delivery method, payment method, invoice and remark for a
 * checkout, then stores them and redirects to the next cart step. Page_Load first checks login and
 * the cart count. On first load it fills the contact fields from the consignee cookie or the
 * member profile, and on every request it rebinds the delivery and payment repeaters. Those
 * repeaters emit raw radio inputs, so choices come back through Request.Form by name, and the
 * ItemDataBound handlers pick the checked radio from the posted value, the cookie, or the pID and
 * sID fields. SavePayMent_Click writes either the member's own detail record or a separate
 * consignee record, copies every value into the consignee cookie, and redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Skin
{
	using Consignee = TalleLor.Components.Business.Consignee;
	/// <summary>
	///		Payment 的摘要说明。
	/// </summary>
	public class Payment : TalleLor.Components.WebBase.CalveLiaControl
	{

		protected System.Web.UI.HtmlControls.HtmlForm PayMent;
		protected MainHeader MainHeader;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox CName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RCName;
		protected System.Web.UI.WebControls.Literal CNameListTitle;
		protected System.Web.UI.WebControls.DropDownList CNameList;
		protected System.Web.UI.WebControls.TextBox CEmail;
		protected System.Web.UI.WebControls.RegularExpressionValidator RCEmail;
		protected System.Web.UI.WebControls.TextBox CTelephone;
		protected System.Web.UI.WebControls.RegularExpressionValidator RECTelephone;
		protected System.Web.UI.WebControls.TextBox CZipCode;
		protected System.Web.UI.WebControls.RegularExpressionValidator RECZipCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator RCZipCode;
		protected System.Web.UI.WebControls.TextBox CAddress;
		protected System.Web.UI.WebControls.RequiredFieldValidator RCAddress;
		protected System.Web.UI.WebControls.Repeater SendMethod;
		protected System.Web.UI.WebControls.Literal SendMethodErr;
		protected System.Web.UI.WebControls.Repeater PayMentInfo;
		protected System.Web.UI.WebControls.Literal PayMentErr;
		protected System.Web.UI.WebControls.TextBox InvoiceTitle;
		protected System.Web.UI.WebControls.CheckBox NeedInvoice;
		protected System.Web.UI.WebControls.TextBox Remark;
		protected System.Web.UI.WebControls.ImageButton SavePayMent;
		protected MainFooter MainFooter;
		protected System.Web.UI.WebControls.Literal PayMentID;
		protected System.Web.UI.WebControls.Literal PayMentDetail;
		protected System.Web.UI.WebControls.Literal SendMethodID;
		protected System.Web.UI.WebControls.Literal SendMethodMoney;
		protected System.Web.UI.WebControls.Literal SendMethodArea;
		protected System.Web.UI.HtmlControls.HtmlImage Logo;
		SendMethod sm = new SendMethod();
		User u = new User();
		/// <summary>
		/// Name of the cookie that holds every checkout value read and written here, from the
		/// contact fields to GoodsCount.
		/// </summary>
		string consigneeName = "Consignee";
		/// <summary>
		/// pID and sID hold the profile's or a selected consignee's choices, and they steer the
		/// radios only when the cookie has no saved ID of that kind.
		/// </summary>
		int pID = 0;
		int sID = 0;
		/// <summary>
		/// p and s count the data items bound so far, and the item bound while the count is 0 is
		/// always rendered checked. They are not reset, so when CNameList_SelectedIndexChanged
		/// rebinds in the same request after Page_Load, no item is forced checked on that second
		/// pass.
		/// </summary>
		int p = 0;
		int s = 0;
		/// <summary>
		/// When true, a save goes to the member's own detail record. It is set from the cookie's
		/// IsDefine on first load and cleared when a saved consignee is picked.
		/// </summary>
		bool isDefaultSend = true;
		UserDetail ud = null;

		protected void Page_Load(object sender, EventArgs e)
		{			
			// The member detail is loaded before anything else because LoadConsignee, the list
			// change handler and the save all read it; u.Cookie[0] must parse as an integer ID.
			ud = new UserDetail(Convert.ToInt32(u.Cookie[0]));			
			// Runs before any data is loaded, so a visitor with an empty cart is redirected before
			// the form is built.
			CheckShopCart();
			this.SavePayMent.Attributes.Add("onclick","ShowDiv('ShowMessage',true,1);");
			if(!Page.IsPostBack)
			{
				// LoadConsignee sets pID and sID here, before LoadSendMethod and LoadPayMent bind
				// their radios below.
				LoadConsignee();
				LoadConsigneeList();
				LoadInvoiceTitle();
				BinderHtmlImage(this.Logo,"../../" + Utils.SiteLogo);
			}
			// These rebind on every request, postbacks included, because the radios are literal
			// HTML rather than server controls and their checked state is recomputed each time.
			LoadSendMethod();
			LoadPayMent();
			if(!Page.IsClientScriptBlockRegistered("FunctionJS"))Page.RegisterClientScriptBlock("FunctionJS","<script src=\"Js/ShopCart.js\"></script>");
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
			this.CNameList.SelectedIndexChanged += new System.EventHandler(this.CNameList_SelectedIndexChanged);
			this.SendMethod.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.SendMethod_ItemDataBound);
			this.PayMentInfo.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.PayMentInfo_ItemDataBound);
			this.SavePayMent.Click += new System.Web.UI.ImageClickEventHandler(this.SavePayMent_Click);
		}
		#endregion

		#region 加载送货方式

		private void LoadSendMethod()
		{
			SendMethod.DataSource = sm.GetSendMethod(true);
			SendMethod.DataBind();
		}

		#endregion

		#region 加载支付方式

		private void LoadPayMent()
		{
			TalleLor.Components.Business.Payment pm = new TalleLor.Components.Business.Payment();
			// Online payment methods are merged into the ordinary payment table, so one repeater
			// lists both.
			dt = pm.GetPayment(true);
			//加载网上支付
			TalleLor.Components.Business.OnlinePay onlinePay = new TalleLor.Components.Business.OnlinePay();
			DataTable dt2 = onlinePay.GetOnlinePay(true);
			if(dt2 != null && dt2.Rows.Count > 0)
			{
				// With no ordinary methods, a bare table with the same column names is built so
				// the online rows have somewhere to go.
				if(dt == null)
				{
					dt = new DataTable();
					dt.Columns.Add("PayMentID");
					dt.Columns.Add("payMentName");
					dt.Columns.Add("payMentDetail");
					dt.Columns.Add("isDefault");
					dt.Columns.Add("isDisabled");
				}
				foreach(DataRow dr in dt2.Rows)
				{
					DataRow drnew = dt.NewRow();
					// Online IDs are stored negated, so online method 3 posts back as -3 in the
					// PayMentID field.
					drnew["PayMentID"] = Convert.ToInt32(dr["OnlinePayID"]) * -1;
					drnew["payMentName"] = dr["OnlinePayName"];
					drnew["payMentDetail"] = dr["OnlineIntro"];
					drnew["isDefault"] = true;
					drnew["isDisabled"] = true;
					// Each row is inserted at index 0, so the online rows end up ahead of the
					// ordinary ones in reverse source order: A, B, C become C, B, A.
					dt.Rows.InsertAt(drnew,0);
				}
			}
			PayMentInfo.DataSource = dt;
			PayMentInfo.DataBind();
		}
		
		private void LoadInvoiceTitle()
		{
			// NeedInvoice is written by SavePayMent_Click as a bool string, so Convert.ToBoolean
			// can read it back; the title is restored only when the flag is true.
			string iv = TalleLor.Components.Utility.Cookie.GetCookie(consigneeName, "NeedInvoice");
			string it = TalleLor.Components.Utility.Cookie.GetCookie(consigneeName, "InvoiceTitle");
			string re = TalleLor.Components.Utility.Cookie.GetCookie(consigneeName, "Remark");
			if(iv != null)
			{
				if(Convert.ToBoolean(iv))
				{
					NeedInvoice.Checked = true;
					InvoiceTitle.Text = it;
				}
			}
			if(re != null)
			{
				// The stored remark may contain %0d%0a sequences, which are turned back into line
				// breaks for the text box.
				Remark.Text = re.Replace("%0d%0a","\n");
			}
		}
		#endregion

		#region 送货方式处理
		private void SendMethod_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			drv = (System.Data.DataRowView)e.Item.DataItem;
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				string returnvalue;
				bool isDefaultChecked;
				// Order of choice: with a saved SendMethodID cookie, a posted SendMethodID decides
				// on postback and the cookie decides otherwise; without that cookie, sID decides.
				if(Cookie.GetCookie(consigneeName,"SendMethodID") != null)
				{
					if(Request.Form["SendMethodID"] == null)
					{
						isDefaultChecked = Convert.ToBoolean(drv["isdefault"]);
					}
					else
					{
						isDefaultChecked = Convert.ToInt32(Request.Form["SendMethodID"]) == Convert.ToInt32(drv["SendMethodID"]);
					}
					// When nothing was posted, this replaces the isdefault result above, so the
					// cookie's ID ends up deciding rather than the row's isdefault flag.
					if(Request.Form["SendMethodID"] == null)
					{
						isDefaultChecked = Convert.ToInt32(Cookie.GetCookie(consigneeName,"SendMethodID")) == Convert.ToInt32(drv["SendMethodID"]);
					}
				}
				else
				{
					isDefaultChecked = (sID == Convert.ToInt32(drv["SendMethodID"]));
				}
				// The first data item is always rendered checked, so a radio is selected even when
				// nothing matches; with saved ID 5 and rows 2 and 5, both radios carry checked.
				if(s == 0)
				{
					isDefaultChecked = true;
				}
				if(isDefaultChecked)
				{
					// The radio is raw HTML named SendMethodID, which is the key that
					// SavePayMent_Click and this handler read from Request.Form.
					returnvalue = "<INPUT type='radio' name='SendMethodID' value='" + drv["SendMethodID"].ToString() + "' checked> " + drv["SendMethodName"].ToString();
				}
				else
				{
					returnvalue = "<INPUT type='radio' name='SendMethodID' value='" + drv["SendMethodID"].ToString() + "'> " + drv["SendMethodName"].ToString();
				}
				this.BinderLiteral((Literal)e.Item.FindControl("SendMethodID"),returnvalue);
				// The charge comes from SendMethodSum for this method's ID, not from a column of
				// the bound row.
				this.BinderLiteral((Literal)e.Item.FindControl("SendMethodMoney"),Utils.GetMoneyString(sm.SendMethodSum(Convert.ToInt32(drv["SendMethodID"]))));
				this.BinderLiteral((Literal)e.Item.FindControl("SendMethodArea"),drv["SendMethodArea"].ToString());
				s++;
			}

		}
		#endregion

		#region
		private void PayMentInfo_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			drv = (System.Data.DataRowView)e.Item.DataItem;
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				string returnvalue;
				bool isDefaultChecked;
					// Same order of choice as for delivery, keyed on PayMentID; online methods
					// match on their negated IDs.
					if(Cookie.GetCookie(consigneeName,"PayMentID") != null)
					{

						if(Request.Form["PayMentID"] == null)
						{
							isDefaultChecked = Convert.ToBoolean(drv["isdefault"]);
						}
						else
						{
							isDefaultChecked = Convert.ToInt32(Request.Form["PayMentID"]) == Convert.ToInt32(drv["PayMentID"]);
						}
						if(Request.Form["PayMentID"] == null)
						{
							// Again replaces the isdefault result whenever no PayMentID was
							// posted.
							isDefaultChecked = Convert.ToInt32(Cookie.GetCookie(consigneeName,"PayMentID")) == Convert.ToInt32(drv["PayMentID"]);
						}
					}
					else
					{
						isDefaultChecked = (pID == Convert.ToInt32(drv["PayMentID"]));
					}
				if(p == 0)
				{
					isDefaultChecked = true;
				}
				if(isDefaultChecked)
				{
					returnvalue = "<INPUT type='radio' name='PayMentID' value='" + drv["PayMentID"].ToString() + "' checked> " + drv["PayMentName"].ToString();
				}
				else
				{
					returnvalue = "<INPUT type='radio' name='PayMentID' value='" + drv["PayMentID"].ToString() + "'> " + drv["PayMentName"].ToString();
				}
				this.BinderLiteral((Literal)e.Item.FindControl("PayMentID"),returnvalue);
				this.BinderLiteral((Literal)e.Item.FindControl("PayMentDetail"),drv["PayMentDetail"].ToString());
				p++;
			}
		}
		#endregion

		private void LoadConsignee()
		{
			// A CName in the cookie means a consignee was saved on an earlier checkout; then every
			// field comes from the cookie, otherwise from the member profile.
			if(Cookie.GetCookie(consigneeName,"CName") != null)
			{
				// A missing PayMentID or SendMethodID gives 0 here, because Convert.ToInt32
				// returns 0 for a null string.
				pID = Convert.ToInt32(Cookie.GetCookie(consigneeName,"PayMentID"));
				sID = Convert.ToInt32(Cookie.GetCookie(consigneeName,"SendMethodID"));
				this.BinderTextBox(this.CName,Cookie.GetCookie(consigneeName,"CName"));
				this.BinderTextBox(this.CEmail,Cookie.GetCookie(consigneeName,"CEmail"));
				this.BinderTextBox(this.CTelephone,Cookie.GetCookie(consigneeName,"CTelephone"));
				this.BinderTextBox(this.CZipCode,Cookie.GetCookie(consigneeName,"CZipCode"));
				this.BinderTextBox(this.CAddress,Cookie.GetCookie(consigneeName,"CAddress"));
				// IsDefine must be a bool string; a null converts to false.
				isDefaultSend = Convert.ToBoolean(Cookie.GetCookie(consigneeName,"IsDefine"));
			}
			else
			{
				this.BinderTextBox(CName,ud.UserName);
				this.BinderTextBox(CEmail,u.Cookie[2]);
				// The mobile number is preferred, and the home phone is used only when the mobile
				// is null or empty.
				if(ud.Mobile != null && ud.Mobile != "")
				{
					this.BinderTextBox(CTelephone,ud.Mobile);
				}
				else
				{
					this.BinderTextBox(CTelephone,ud.HomeTelphone);
				}
				this.BinderTextBox(CZipCode,ud.ZipCode);
				this.BinderTextBox(CAddress,ud.Address);
				pID = ud.PaymentID;
				sID = ud.SendMethodID;
			}
		}

		private void LoadConsigneeList()
		{
			Consignee c = new Consignee();
			dt = c.GetConsigneeForDataTable(Convert.ToInt32(u.Cookie[0]),5);
			// The list and its title are shown only when the member has at least one saved
			// consignee.
			if(dt != null && dt.Rows.Count >= 1)
			{
				// Value 0 is the entry that CNameList_SelectedIndexChanged treats as the member's
				// own profile.
				System.Web.UI.WebControls.ListItem defal = new System.Web.UI.WebControls.ListItem(Language.Payment_Default,"0");
				this.CNameList.Items.Add(defal);
				bool slected=false;
				for(int i=0;i<dt.Rows.Count;i++)
				{
					defal = new System.Web.UI.WebControls.ListItem(dt.Rows[i]["Cname"].ToString(),dt.Rows[i]["ConsigneeID"].ToString());
					// Only the first row whose name equals the cookie's CName is preselected, so
					// later rows with the same name stay unselected.
					if(dt.Rows[i]["Cname"].ToString() == Cookie.GetCookie(consigneeName,"CName") && !slected)
					{
						defal.Selected = true;
						slected = true;
					}
					this.CNameList.Items.Add(defal);
				}
			}
			else
			{
				this.CNameList.Visible=false;
				this.CNameListTitle.Visible = false;
			}
		}

		#region 用户保存收货信息
		private void SavePayMent_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// These locals shadow the sID and pID fields and hold the raw posted radio values,
			// null when no radio in that group was chosen.
			string sID = Request.Form["SendMethodID"];
			string pID = Request.Form["PayMentID"];

			if(sID != null && pID != null)
			{
				// && binds tighter than ||, so this reads as isDefaultSend and (the name equals
				// the profile name, or ud.HaveError). isDefaultSend is false here only if a saved
				// consignee was picked earlier in this request, since LoadConsignee does not run
				// on postback.
				if(this.isDefaultSend && this.ud.UserName == this.CName.Text.Trim() || this.isDefaultSend && ud.HaveError)
				{
					this.ud.UserID = Convert.ToInt32(u.Cookie[0]);
					this.ud.UserName = this.CName.Text.Trim();
					this.ud.Address = this.CAddress.Text.Trim();
					this.ud.Email = this.CEmail.Text.Trim();
					this.ud.Mobile = this.CTelephone.Text.Trim();
					this.ud.ZipCode = this.CZipCode.Text.Trim();
					this.ud.PaymentID = Convert.ToInt32(pID);
					this.ud.SendMethodID = Convert.ToInt32(sID);
					// HaveError chooses Insert instead of Update for the member's detail record.
					if(ud.HaveError)
					{
						ud.Insert();
					}
					else
					{
						ud.Update();
					}
				}
				else
				{
					// Otherwise the details go to a consignee looked up by the entered name: an ID
					// of 0 leads to Insert, any other ID to Update.
					Consignee c = new Consignee(this.CName.Text.Trim());
					c.Name = CName.Text.Trim();
					c.Address = CAddress.Text.Trim();
					c.Email = CEmail.Text.Trim();
					c.ZipCode = CZipCode.Text.Trim();
					c.Telephone = CTelephone.Text.Trim();
					c.UserID = Convert.ToInt32(u.Cookie[0]);
					c.PaymentID = Convert.ToInt32(pID);
					c.SendMethodID = Convert.ToInt32(sID);
					if(c.ID == 0)
					{
						c.Insert();
					}
					else
					{
						c.Update();
					}
				}
				
				// Every value is copied into the cookie so LoadConsignee, LoadInvoiceTitle and the
				// radio handlers can restore it on the next visit.
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"CName",CName.Text.Trim());
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"CAddress",CAddress.Text.Trim());
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"CEmail",CEmail.Text.Trim());
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"CZipCode",CZipCode.Text.Trim());
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"CTelephone",CTelephone.Text.Trim());

				if(sID != null)
				{
					TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"SendMethodID",sID);
				}
				if(pID != null)
				{
					TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"PayMentID",pID);
				}
				bool myself;
				if(NeedInvoice.Checked) myself = true;
				else myself = false;
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"NeedInvoice",myself.ToString());
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"InvoiceTitle",InvoiceTitle.Text);
				TalleLor.Components.Utility.Cookie.SetCookie(consigneeName,"Remark",Remark.Text);
				Response.Redirect(UrlLink.GetShopCartLink(ShopCarStep.SetDetails));
			}
			else
			{
				// A posted delivery method without a payment shows the payment error; every other
				// failing case, including both missing, shows only the delivery error.
				if(sID != null)
				{
					PayMentErr.Visible = true;
				}
				else
				{
					SendMethodErr.Visible = true;
				}
			}
		}
		#endregion

		private void CheckShopCart()
		{
			User.CheckLogin();
			// An absent GoodsCount cookie and a value of "0" both count as an empty cart and
			// trigger the redirect.
			if(Cookie.GetCookie(consigneeName,"GoodsCount") == null)
			{
				Response.Redirect("");
			}
			else
			{
				if(Cookie.GetCookie(consigneeName,"GoodsCount") == "0")
				{
					Response.Redirect("");
				}
			}
		}

		private void CNameList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Value 0 restores the member's own profile; any other value is a consignee ID whose
			// saved details replace the form.
			if(this.CNameList.SelectedValue=="0")
			{
				this.BinderTextBox(CName,ud.UserName);
				// Unlike LoadConsignee, the email here comes from the profile record rather than
				// from u.Cookie[2].
				this.BinderTextBox(CEmail,ud.Email);
				if(ud.Mobile != null && ud.Mobile != "")
				{
					this.BinderTextBox(CTelephone,ud.Mobile);
				}
				else
				{
					this.BinderTextBox(CTelephone,ud.HomeTelphone);
				}
				this.BinderTextBox(CZipCode,ud.ZipCode);
				this.BinderTextBox(CAddress,ud.Address);
				sID = ud.SendMethodID;
				pID = ud.PaymentID;
			}
			else
			{
				Consignee cg=new Consignee(Convert.ToInt32(this.CNameList.SelectedValue));
				this.BinderTextBox(CName,cg.Name);
				this.BinderTextBox(CEmail,cg.Email);
				this.BinderTextBox(CTelephone,cg.Telephone);
				this.BinderTextBox(CZipCode,cg.ZipCode);
				this.BinderTextBox(CAddress,cg.Address);
				sID = cg.SendMethodID;
				pID = cg.PaymentID;
				// Clearing this sends a save later in the same request to the consignee branch of
				// SavePayMent_Click.
				isDefaultSend = false;
			}
			// The radios are rebound so the new sID and pID take effect, though these decide the
			// checked radio only when the cookie holds no saved ID.
			LoadSendMethod();
			LoadPayMent();
		}

	}
}
