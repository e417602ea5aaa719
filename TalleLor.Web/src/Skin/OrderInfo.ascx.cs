/*
 * Shows the order-confirmation step of the shop cart. It reads the cart, consignee, delivery,
 * payment and invoice choices stored in cookies by earlier steps. On the first request LoadData
 * binds GoodsList, and its item handler adds up sumTotal and goodsCount. LoadData then binds gift
 * certificates against that total, applies the user-group discount, and writes the totals back
 * into the "Consignee" cookie. On postback, Save_ServerClick builds the order from those cookie
 * values, not from the page. It inserts and emails the order, clears every cart cookie and
 * redirects to the complete step.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;	
	using TalleLor.Components;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using Configs = TalleLor.Components.Business.Configs;

	/// <summary>
	///		确认订单
	/// </summary>
	public class OrderInfo : CalveLiaControl
	{
		protected Literal GoodsName;
		protected Literal GoodsUnit;
		protected Literal MarketPrice;
		protected Literal MemberPrice;
		protected Literal SubTotal;
		protected Literal SumTotal;
		protected Repeater L;
		protected HtmlImage Logo;
		/// <summary>
		/// Set from the login cookie in each Page_Load. LoadData and GetUsedGCMoney both read it.
		/// </summary>
		User u;
		protected HtmlForm ShowOrder;
		protected MainHeader MainHeader;
		protected HyperLink EditGoods;
		protected Repeater GoodsList;
		protected Literal GoodsTotalMoney;
		protected Literal GoodsTotalJifen;
		protected HtmlTableRow showDiscount;
		protected Literal groupInfo;
		protected Literal DiscountGoodsTotalMoney;
		protected Literal PayMentMoney;
		protected Literal SumMoney;
		protected HtmlInputButton Save;
		protected Panel ShowGC;
		protected Repeater GCList;
		protected HyperLink EditAddress;
		protected Literal CName;
		protected Literal CTelephone;
		protected Literal CEmail;
		protected Literal CZipCode;
		protected Literal CAddress;
		protected HyperLink EditSendMethod;
		protected Literal SendMethodName;
		protected Literal SendMethodDetail;
		protected HyperLink EditPayMent;
		protected Literal PayMentName;
		protected Literal PayMentDetail;
		protected HyperLink EditInvoice;
		protected Literal NeedInvoice;
		protected Literal InvoiceTitle;
		protected HtmlInputButton Save1;
		protected MainFooter MainFooter;

		#region 变量
		/// <summary>
		/// Goods total. The goods item handler builds it, the gift-certificate handler reads it,
		/// and LoadData then applies the group discount to it. It is only filled on a non-postback
		/// request.
		/// </summary>
		decimal sumTotal = 0;
		string consigneeName = "Consignee";
		string orderSuccess = "OrderSuccess";
		string cookieGC = "giftCertificate";
		string cookiePromotion = "promotionGoods";
		string cookieDiscount = "goodsDiscount";
		/// <summary>
		/// Sum of item quantities. It is stored in the cookie as "GoodsCount" and read back when
		/// saving.
		/// </summary>
		int goodsCount = 0;
		#endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs first, so a request without login or without the payment and delivery cookies
			// is sent away before any data is loaded.
			CheckShopCart();
			u = new User();
			u.InitFromCookie();
			LoadLink();
			// Data is bound only on the first request. On postback the save handler works from
			// cookies and from the gift-certificate items that the page restores.
			if (!IsPostBack)
			{
				LoadData();
				BinderHtmlImage(Logo, "../../" + Utils.SiteLogo);
			}

			// On the client, each save button shows the ShowMessage layer and disables both
			// buttons. This stops a second click from posting the order again.
			if (Save != null)
				Save.Attributes.Add("onclick", "ShowDiv('ShowMessage',false,1);this.disabled = true;document.getElementById('" + Save1.ClientID + "').disabled = true;");
			if (Save1 != null)
				Save1.Attributes.Add("onclick", "ShowDiv('ShowMessage',false,1);this.disabled = true;document.getElementById('" + Save.ClientID + "').disabled = true;");
			// The key stops ShopCart.js from being registered more than once per page.
			if (!Page.IsClientScriptBlockRegistered("FunctionJS"))
				Page.RegisterClientScriptBlock("FunctionJS", "<script src=\"Js/ShopCart.js\"></script>");
		}


		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.GoodsList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.GoodsList_ItemDataBound);
			if (GCList != null)
				this.GCList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.GCList_ItemDataBound);

			if (Save != null)
				this.Save.ServerClick += new System.EventHandler(this.Save_ServerClick);
			if (Save1 != null)
				this.Save1.ServerClick += new System.EventHandler(this.Save_ServerClick);

		}
		#endregion

		#region "DataBind"
		/// <summary>
		/// 加载基本资料
		/// </summary>
		private void LoadData()
		{
			//购物车的基本信息
			string itemKey = string.Join(",", Cookie.GetCookieKey("ShopCart"));
			//显示购物车中的商品
			try
			{
				// The keys of the ShopCart cookie are the goods IDs in the cart. On error the
				// message is written to the response and the list is still bound.
				GoodsList.DataSource = Product.GetShopCartGoods(itemKey.Split(','));
			}
			catch (Exception ex)
			{
				Response.Write(ex.Message);
			}
			// Binding runs GoodsList_ItemDataBound for each row, and that fills goodsCount and
			// sumTotal. The cookie write below and everything that uses sumTotal must come after
			// this call.
			GoodsList.DataBind();

			Cookie.SetCookie(consigneeName, "GoodsCount", goodsCount.ToString());

			//购物券信息
			DataTable dtGC = u.GetUserGiftCertificate();
			// The gift certificates are bound while sumTotal is still the undiscounted goods
			// total, so their minimum-spend checks use that figure. A null table hides the ShowGC
			// panel.
			if (dtGC != null)
			{
				GCList.DataSource = dtGC;
				GCList.DataBind();
			}
			else
			{
				if (ShowGC != null)
					ShowGC.Visible = false;
			}

			//顾客信息
			BinderLiteral(CName, Cookie.GetCookie(consigneeName, "CName"));
			BinderLiteral(CTelephone, Cookie.GetCookie(consigneeName, "CTelephone"));
			BinderLiteral(CEmail, Cookie.GetCookie(consigneeName, "CEmail"));
			BinderLiteral(CZipCode, Cookie.GetCookie(consigneeName, "CZipCode"));
			BinderLiteral(CAddress, (Cookie.GetCookie(consigneeName, "CAddress")));

			//配送方式，付款方式
			int SendMethodID = Convert.ToInt32(Cookie.GetCookie(consigneeName, "SendMethodID"));
			SendMethod sm = new SendMethod(SendMethodID);
			BinderLiteral(SendMethodName, sm.Name);
			decimal shipPrice = sm.SendMethodSum(SendMethodID);
			Cookie.SetCookie(consigneeName, "SendMethodName", sm.Name);
			// The delivery name and price go into cookies so that Save_ServerClick can copy them
			// into the order.
			Cookie.SetCookie(consigneeName, "SendMethodMoney", shipPrice.ToString());
			BinderLiteral(SendMethodDetail, Utils.GetMoneyString(shipPrice));
			BinderLiteral(PayMentMoney, Utils.GetMoneyString(shipPrice));

			//产品金额，订单金额， 产品积分
			BinderLiteral(GoodsTotalMoney, Utils.GetMoneyString(sumTotal));
			// Points are the total rounded to an integer times the group's JifenNumber. For
			// example, 99.50 rounds to 100, and with JifenNumber 1 that gives 100 points.
			int goodsJifen = (int)(Convert.ToInt32(sumTotal) * u.Group.Setting.JifenNumber);
			BinderLiteral(GoodsTotalJifen, goodsJifen.ToString());

			//如果有用户分组折扣
			if (u.AuthSetting.GoodsDiscount < 100)
			{
				float discount = u.AuthSetting.GoodsDiscount;
				sumTotal *= Convert.ToDecimal(discount / 100f);
				BinderLiteral(groupInfo, Language.OrderInfo_GoodsDiscountInfo_1.Replace("$userGroupName$", "<b>" + u.Group.Name + "</b>").Replace("$discount$", "<b>" + discount.ToString() + "</b>"));
				BinderLiteral(DiscountGoodsTotalMoney, Utils.GetMoneyString(sumTotal));
			}
			else
			{
				if (showDiscount != null)
					showDiscount.Visible = false;
			}
			// "SumTotal" holds the total after the group discount. The save handler uses it as
			// GoodsMoney.
			Cookie.SetCookie(consigneeName, "SumTotal", sumTotal.ToString());
			BinderLiteral(SumMoney, Utils.GetMoneyString(sumTotal + shipPrice));

			//支付方式
			int PayMentID = Convert.ToInt32(Cookie.GetCookie(consigneeName, "PayMentID"));
			string pName = "";
			string pDetail = "";
			// A positive ID is a Payment record. Zero or negative IDs are online payment types,
			// and the save handler also marks negative IDs as successful.
			if (PayMentID > 0)
			{
				Components.Business.Payment p = new Components.Business.Payment(PayMentID);
				pName = p.Name;
				pDetail = p.Detail;
			}
			else
			{
				OnlinePay p = new OnlinePay(PayMentID);
				pName = p.Name;
				pDetail = p.OnlineIntro;
			}
			BinderLiteral(PayMentName, pName);
			BinderLiteral(PayMentDetail, pDetail);
			Cookie.SetCookie(consigneeName, "PayMentName", pName);

			// An absent NeedInvoice value converts to false, and then the NeedInvoice literal is
			// blanked.
			if (Convert.ToBoolean(Cookie.GetCookie(consigneeName, "NeedInvoice")))
			{
				BinderLiteral(InvoiceTitle, Cookie.GetCookie(consigneeName, "InvoiceTitle"));
			}
			else
			{
				BinderLiteral(NeedInvoice, "");
			}
		}

		/// <summary>
		///		当项连接到数据源时，执行此操作。
		/// </summary>
		private void GoodsList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) 
			{
				try
				{
					// Any failure in this block writes the message to the response and adds
					// nothing more to the totals for this row.
					DataRowView drv = (DataRowView)(e.Item.DataItem);
					decimal price =Convert.ToDecimal(drv["MemberPrice"]);
					string goodsId = drv["GoodsID"].ToString();

					Literal goodsNameLit = (Literal)e.Item.FindControl("GoodsName");
					Literal memberPriceLit = (Literal)e.Item.FindControl("MemberPrice");
					BinderLiteral(goodsNameLit, "<a href=\"../" + UrlLink.GetProductLink(goodsId) + "\" target = '_blank' title = '" + drv["GoodsName"].ToString() + "'>" + Utils.Left(drv["GoodsName"].ToString(), 20) + "</a>");
					BinderLiteral((Literal)e.Item.FindControl("GoodsUnit"), drv["GoodsUnit"].ToString());
					BinderLiteral((Literal)e.Item.FindControl("MarketPrice"), Utils.GetMoneyString(Convert.ToDecimal(drv["MarketPrice"])));
					BinderLiteral(memberPriceLit, Utils.GetMoneyString(price));
					// A promotion cookie entry for the goods ID replaces the member price. It also
					// marks the name as a present.
					string promotionPrice = Cookie.GetCookie(cookiePromotion, goodsId);
					if (promotionPrice != null)
					{
						goodsNameLit.Text += " (<font color=red>" + Language.ShopCart_Present + "</font>)";
						BinderLiteral(memberPriceLit, Utils.GetMoneyString(promotionPrice));
						price = Convert.ToDecimal(promotionPrice);
					}
					Literal goodsCountLit = (Literal)e.Item.FindControl("GoodsCount");
					string goodsAttr = "";
					// Goods with attribute cookies take the attribute from the last parentheses in
					// the name, so "Shirt (Red)" gives "Red". The quantity comes from that
					// attribute's entry, or else from the ShopCart cookie.
					if (Cookie.GetCookieKey(goodsId) != null)
					{
						goodsAttr = drv["GoodsName"].ToString();
						goodsAttr = goodsAttr.Substring(goodsAttr.LastIndexOf("(") + 1, goodsAttr.LastIndexOf(")") - goodsAttr.LastIndexOf("(") - 1);
						if (Cookie.GetCookie(goodsId, goodsAttr) != null)
							BinderLiteral(goodsCountLit, Cookie.GetCookie(goodsId, goodsAttr));
						else
							BinderLiteral(goodsCountLit, Cookie.GetCookie("ShopCart", goodsId));
					}
					else
						BinderLiteral(goodsCountLit, Cookie.GetCookie("ShopCart", goodsId));

					// The quantity is parsed back from the literal text, so an absent or
					// non-numeric value throws and the row is skipped.
					goodsCount += Convert.ToInt32(goodsCountLit.Text);
					decimal subTotal = Convert.ToDecimal(price) * Convert.ToInt32(goodsCountLit.Text);
					BinderLiteral((Literal)e.Item.FindControl("SubTotal"), Utils.GetMoneyString(subTotal));
					BinderLinkButton((LinkButton)e.Item.FindControl("Del"), goodsId);
					// An integer percentage from the goodsDiscount cookie scales the subtotal. For
					// example, 50.00 at 80 gives 40.00.
					string goodsDiscount = Cookie.GetCookie(cookieDiscount, goodsId);
					if (goodsDiscount != null)
					{
						subTotal =  subTotal * Convert.ToInt32(goodsDiscount) / 100;
						BinderLiteral((Literal)e.Item.FindControl("SubTotal"), (Utils.GetMoneyString(subTotal) + " (<font color=red>" + goodsDiscount + "</font>" + Language.ShopCart_Discount + ")"));
					}

					//总金额
					sumTotal += subTotal;
				}
				catch (Exception ex)
				{
					Response.Write(ex.Message);
				}
			}
		}
		#endregion

		#region "逻辑部分"
		/// <summary>
		/// 购物车中有无商品，或没有经过第二步时返回第一步
		/// </summary>
		private void CheckShopCart()
		{
			// Login is checked first. Then both the payment and delivery cookies from the earlier
			// step must exist.
			User.CheckLogin();
			if (Cookie.GetCookie(consigneeName, "PayMentID") == null
				|| Cookie.GetCookie(consigneeName, "SendMethodID") == null)
			{
				Response.Redirect("");
			}
		}
		#endregion

		/// <summary>
		/// 加载连接
		/// </summary>
		private void LoadLink()
		{
			string url = UrlLink.GetShopCartLink(ShopCarStep.OrderInfo); ;
			string returnUrl = UrlLink.GetShopCartLink(ShopCarStep.OrderInfo);
			string needLogin = Config.Current.BasicInfo[Configs.BasicConfigNames.Consignee2NeedLogin].ToString();
			if (needLogin == "1")
			{
				returnUrl = url;
			}

			// The edit links go back to the goods and consignee steps. The anchors jump to the
			// address, delivery, payment and invoice sections.
			BinderHyperLink(EditGoods, "../../" + UrlLink.GetShopCartLink(ShopCarStep.Goods, true) + url);
			BinderHyperLink(EditAddress, "../../" + UrlLink.GetShopCartLink(ShopCarStep.Consignee, true) + returnUrl + "#infon01");
			BinderHyperLink(EditSendMethod, "../../" + UrlLink.GetShopCartLink(ShopCarStep.Consignee, true) + returnUrl + "#infon02");
			BinderHyperLink(EditPayMent, "../../" + UrlLink.GetShopCartLink(ShopCarStep.Consignee, true) + returnUrl + "#infon03");
			BinderHyperLink(EditInvoice, "../../" + UrlLink.GetShopCartLink(ShopCarStep.Consignee, true) + returnUrl + "#infon04");
		}

		/// <summary>
		/// 保存订单
		/// </summary>
		private void Save_ServerClick(object sender, System.EventArgs e)
		{
			// A new User is read from the cookie here. Its Cookie entries 0 and 1 supply the user
			// ID and name.
			User u = new User();
			OrderForm of = new OrderForm();

			#region 建立订单
			// All amounts come from cookies written by LoadData on the first request. Nothing is
			// recalculated from the grid.
			of.Number = Utils.GetOrderForm(0);
			of.UserID = Convert.ToInt32(u.Cookie[0]);
			of.UserName = u.Cookie[1];
			of.GoodsMoney = Convert.ToDecimal(Cookie.GetCookie(consigneeName, "SumTotal"));
			of.SendMethodMoney = Convert.ToDecimal(Cookie.GetCookie(consigneeName, "SendMethodMoney"));
			of.GoodsCount = Convert.ToInt32(Cookie.GetCookie(consigneeName, "GoodsCount"));
			of.SendMethodName = Cookie.GetCookie(consigneeName, "SendMethodName");
			of.PaymentName = Cookie.GetCookie(consigneeName, "PayMentName");
			of.NeedInvoice = Convert.ToBoolean(Cookie.GetCookie(consigneeName, "NeedInvoice"));
			of.InvoiceTitle = Cookie.GetCookie(consigneeName, "InvoiceTitle");
			of.Remark = Cookie.GetCookie(consigneeName, "Remark");
			of.CName = Cookie.GetCookie(consigneeName, "CName");
			of.CAddress = Cookie.GetCookie(consigneeName, "CAddress");
			of.CEmail = Cookie.GetCookie(consigneeName, "CEmail");
			of.CZipCode = Cookie.GetCookie(consigneeName, "CZipCode");
			of.CTelephone = Cookie.GetCookie(consigneeName, "CTelephone");

			//购物券信息
			of.GCID = Convert.ToInt32(Cookie.GetCookie(cookieGC));

			if (ShowGC != null)
			{
				if (ShowGC.Visible)
				{
					// GetUsedGCMoney also detaches each checked certificate from the user, before
					// the order is inserted.
					of.UsedGCMoney = GetUsedGCMoney();
					//如果所使用的购物券金额大于订单总金额+配送费，直接＝订单总金额+配送费
					if (of.UsedGCMoney > of.GoodsMoney + of.SendMethodMoney)
					{
						of.UsedGCMoney = of.GoodsMoney + of.SendMethodMoney;
					}
				}
			}

			OnlinePay orderPayType = new OnlinePay(Convert.ToInt32(Cookie.GetCookie(consigneeName, "PayMentID")));
			of.PayMentType = orderPayType.State;

			// Negative payment IDs, the online payment types, are stored with IsSuccess set to 1.
			if (Convert.ToInt32(Cookie.GetCookie(consigneeName, "PayMentID")) < 0)
			{
				of.IsSuccess = 1;
			}
			of.Insert(Cookie.GetCookieKey("ShopCart"));
			Cookie.SetCookie(orderSuccess, "OrderFormNum", of.Number);
			// This is read before the Consignee cookie is cleared below, so the complete step can
			// still find the payment ID.
			Cookie.SetCookie(orderSuccess, "PayMentID", Cookie.GetCookie(consigneeName, "PayMentID").ToString());
			of.OrderEmail(of);
			#endregion

			#region 清除缓存
			//清除有关的缓存
			Cookie.ClearCookie(consigneeName);

			//清除购物车中的商品
			string[] prodNames = Cookie.GetCookieKey("ShopCart");
			if (prodNames != null && prodNames.Length > 0)
			{
				for (int i = 0; i < prodNames.Length; i++)
				{
					Cookie.RemoveCookie(prodNames[i]);
				}
			}

			Cookie.ClearCookie("ShopCart");
			Cookie.ClearCookie(cookiePromotion);
			Cookie.ClearCookie(cookieDiscount);
			Cookie.ClearCookie(cookieGC);
			#endregion

			Response.Redirect(((UrlLink.GetShopCartLink(ShopCarStep.Complete))));

		}

		/// <summary>
		/// The certificate number goes into a hidden GCID literal so GetUsedGCMoney can read it
		/// back on postback. liGCID is then reused for the GCMoney literal.
		/// </summary>
		private void GCList_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRowView drv = (DataRowView)(e.Item.DataItem);
				Literal liGCID = (Literal)e.Item.FindControl("GCID");
				liGCID.Text = drv["GCNumber"].ToString();
				liGCID.Visible = false;
				BinderLiteral((Literal)e.Item.FindControl("GCName"), drv["GCName"].ToString());
				liGCID = (Literal)e.Item.FindControl("GCMoney");
				BinderLiteral(liGCID, Utils.GetMoneyString(drv["GCMoney"].ToString()));

				//是否满足使用条件
				decimal minMoney = Convert.ToDecimal(drv["MinConsumeMoney"]);
				// A certificate whose minimum spend is above sumTotal has its checkbox disabled,
				// and the shortfall is shown. For example, a minimum of 100 with a total of 70
				// shows 30.
				if (sumTotal < minMoney)
				{
					liGCID.Text += " (<font color=red>" + Language.OrderInfo_GCInfo_1.Replace("$money$", Utils.GetMoneyString(minMoney - sumTotal)) + ")</font>";
					CheckBox CheckGC = (CheckBox)e.Item.FindControl("CheckGC");
					CheckGC.Enabled = false;
				}
			}
		}

		/// <summary>
		/// 获得这次使用购物券的总金额
		/// </summary>
		private decimal GetUsedGCMoney()
		{
			// Walks the certificate items restored on postback and sums Money for each checked
			// one. It calls RemoveUser with the ID of the field u loaded in Page_Load.
			decimal usedGCMoney = 0;
			GiftCertificate gc;
			for (int i = 0; i < GCList.Items.Count; i++)
			{
				Literal liGCID = (Literal)GCList.Items[i].FindControl("GCID");
				gc = new GiftCertificate(liGCID.Text);
				CheckBox CheckGC = (CheckBox)GCList.Items[i].FindControl("CheckGC");
				if (CheckGC.Checked)
				{
					usedGCMoney += gc.Money;
					gc.RemoveUser(u.ID);
				}
			}
			return usedGCMoney;
		}
	}
}
