/*
 * Renders the shopping cart page. It adds goods passed in the query string, lists each cart line
 * with its price, quantity, validators and subtotal, and totals the money, weight and item count.
 * It also applies sales promotions: gift goods lists, gift certificates and percentage discounts.
 * Page_Load runs InitPromotionGoods, then LoadData, then Script. LoadData calls LoadPromotionData
 * to fill ht and discountHt and bind spGoodsList, then binds ShopList, whose item handler reads
 * those tables and adds to the running totals. Script then emits the JavaScript built while
 * binding spGoodsList. Each command handler changes the cart and redirects back to the page, so
 * every change is shown from a fresh load.
 */
namespace TalleLor.Web.Skin{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
	/// <summary>
	///		Summary description for ShopCart.
	/// </summary>
	public class ShopCart : CalveLiaControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm ListShopCart;
		protected MainHeader MainHeader;
		protected System.Web.UI.WebControls.Panel showPresent;
		protected System.Web.UI.WebControls.Repeater spGoodsList;
		protected MainFooter MainFooter;
		protected System.Web.UI.WebControls.Literal GoodsName;
		protected System.Web.UI.WebControls.Literal MarketPrice;
		protected System.Web.UI.WebControls.Literal MemberPrice;
		protected System.Web.UI.WebControls.Literal SubTotal;
		protected System.Web.UI.WebControls.Literal GoodsCheck;
		protected System.Web.UI.WebControls.ImageButton Del;
		protected System.Web.UI.WebControls.ImageButton ClearShopCart;
		protected System.Web.UI.WebControls.TextBox GoodsCount;
		protected System.Web.UI.WebControls.ImageButton AdjustShopCar;
		protected System.Web.UI.WebControls.LinkButton ShopCartStep;
		protected System.Web.UI.WebControls.Repeater ShopList;
		protected System.Web.UI.WebControls.Literal Sum;
		protected System.Web.UI.HtmlControls.HtmlImage Logo;
        /// <summary>
        /// Cached cart; CurrentSC fetches ShoppingCar.Current on first use and reuses it for the
        /// rest of this page instance.
        /// </summary>
        private ShoppingCar shoppingCar;

        public ShoppingCar CurrentSC
        {
            get
            {
                if ( this.shoppingCar == null )
                {
                    this.shoppingCar = ShoppingCar.Current;
                }
                return this.shoppingCar;
            }
        }

		/// <summary>
		/// Running totals added to in ShopList_ItemDataBound and written to cookies by LoadData
		/// once binding finishes.
		/// </summary>
		private decimal sumTotal = 0 ;
		private float sumWeight = 0 ;
		private int goodsCount = 0 ;
		/// <summary>
		/// Cookie whose keys are goods ids and whose values are quantities.
		/// </summary>
		private string cookieName = "ShopCart" ;
		/// <summary>
		/// ht maps a promotion id to the money spent on lines counted toward it; discountHt maps a
		/// promotion id to its discount percentage.
		/// </summary>
		private System.Collections.Hashtable ht = new System.Collections.Hashtable();
		private System.Collections.Hashtable discountHt = new System.Collections.Hashtable();
		/// <summary>
		/// Promotion ids joined with a trailing comma, which LoadPromotionData trims before
		/// splitting.
		/// </summary>
		private string spids = "" ;
		private string consigneeName = "Consignee" ;
		/// <summary>
		/// Set by GetEnabledSPId; when nonzero, this one promotion covers the whole cart instead of
		/// the per-category promotions.
		/// </summary>
		private int salesPromotioniId = 0 ;
		/// <summary>
		/// Keys are goods ids and values are promotional prices; a key present here marks that cart
		/// line as a present.
		/// </summary>
		private string cookiePromotion = "promotionGoods";
		private string cookieDiscount = "goodsDiscount";
		private string cookieGC = "giftCertificate";
		/// <summary>
		/// Filled while spGoodsList binds and written out by Script as client-side data.
		/// </summary>
		private System.Text.StringBuilder promotionInfo = new System.Text.StringBuilder();
		private System.Text.StringBuilder promotionIDs = new System.Text.StringBuilder();
		private bool isPromotion = false;
		private bool isSelectedPresent = false;
		/// <summary>
		/// i is the next slot in the promotionIds array; index counts the gift items in the current
		/// table row.
		/// </summary>
		private int i = 0;
		private int index = 1;
		private string url;

		#region Web 窗体设计器生成的代码
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			this.url = Request.QueryString["url"];
			// When GoodsID is given, the goods is added and the page redirects to itself, and
			// Response.Redirect ends the response. For example, Extend1=Red and Extend2=XL are
			// passed to AddGoods as "Red,XL".
			if (Request.QueryString["GoodsID"] != null)
			{
				string extend1,extend2;
				string goodsid = Utils.GetID(Request.QueryString["GoodsID"]).ToString();

				string extend;
				if(Request.QueryString["Extend1"] != null)
				{
					extend1 = Request.QueryString["Extend1"].ToString();


					if(Request.QueryString["Extend2"] != null)
					{
						extend2 = Request.QueryString["Extend2"].ToString();
						extend = extend1 + "," +extend2;
					}
					else
					{
						extend = extend1;
					}
					this.CurrentSC.AddGoods(Convert.ToInt32(goodsid),extend);
				}
				else
				{
					this.CurrentSC.AddGoods(Convert.ToInt32(goodsid));
					this.redirect();
				}
				this.redirect();
			}
			// Only the first load builds the lists; postbacks go to command handlers that
			// redirect.
			if(!this.IsPostBack)
			{
				this.InitPromotionGoods();
				this.LoadData();
				this.Script();
			}
			// Asks for confirmation before clearing; returning false cancels the postback.
			this.ClearShopCart.Attributes.Add("onclick","if(!confirm('" + this.Language.ShopCart_ClearShopCart + "')){return false;}");
		}

		protected override void OnInit(EventArgs e)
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
			this.ShopList.ItemDataBound+=new RepeaterItemEventHandler(ShopList_ItemDataBound);
			this.ShopList.ItemCommand+=new RepeaterCommandEventHandler(ShopList_ItemCommand);
			this.ClearShopCart.Command+=new CommandEventHandler(ClearShopCart_Command);
			this.AdjustShopCar.Command+=new CommandEventHandler(AdjustShopCar_Command);
			this.ShopCartStep.Click+=new EventHandler(ShopCartStep_Click);
			if(this.spGoodsList != null)
				this.spGoodsList.ItemDataBound +=new RepeaterItemEventHandler(spGoodsList_ItemDataBound);
		}
		#endregion

		#region 加载页面
		/// <summary>
		/// 加载数据
		/// </summary>
		public void LoadData()
		{
			// LoadPromotionData must run before ShopList binds, because each bound row reads
			// salesPromotioniId and discountHt.
			this.dt =  CurrentSC.GetGoods();
			this.LoadPromotionData();
			this.ShopList.DataSource = dt;
			this.ShopList.DataBind();
			this.BinderLiteral(this.Sum,Utils.GetMoneyString(sumTotal));
			// Totals are stored as keys of the Consignee cookie after binding has accumulated
			// them.
			Cookie.SetCookie(this.consigneeName,"SumTotal",sumTotal.ToString());
			Cookie.SetCookie(this.consigneeName,"SumWeight",sumWeight.ToString());
			Cookie.SetCookie(this.consigneeName,"GoodsCount",goodsCount.ToString());
			// goodsCount is the sum of quantities, so an empty cart hides the checkout, clear and
			// adjust buttons.
			if(goodsCount == 0)
			{
				ShopCartStep.Visible = false;
				ClearShopCart.Visible = false;
				AdjustShopCar.Visible = false;
			}
			this.BinderHtmlImage(this.Logo,"../../" + TalleLor.Components.Utils.SiteLogo);
		}

		/// <summary>
		/// 清空购物车
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearShopCart_Command(object sender, CommandEventArgs e)
		{
			CurrentSC.ClearShoppingCar(); 
			this.redirect();
		}

		/// <summary>
		/// 当数据绑定显示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShopList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			// Header, footer and separator items carry no data row and are skipped.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				
				this.drv = (System.Data.DataRowView)e.Item.DataItem;
				decimal memberPrice = Convert.ToDecimal(drv["MemberPrice"]);
				string goodsId = drv["GoodsID"].ToString();
				Literal gName = (Literal)e.Item.FindControl("GoodsName");
				Literal gMemberPrice = (Literal)e.Item.FindControl("MemberPrice");
				// Shows at most 20 characters of the name; the full name goes into the link title.
				BinderLiteral(gName , "<a href=\"" + UrlLink.GetProductLink(goodsId) + "\" target = '_blank' title = '"+drv["GoodsName"].ToString()+"'>"+TalleLor.Components.Utils.Left(drv["GoodsName"].ToString(),20)+"</a>");
				
				BinderLiteral((Literal)e.Item.FindControl("GoodsUnit"),drv["GoodsUnit"].ToString());
				BinderLiteral((Literal)e.Item.FindControl("MarketPrice"),Utils.GetMoneyString(Convert.ToDecimal(drv["MarketPrice"])));
				BinderLiteral(gMemberPrice,Utils.GetMoneyString(memberPrice));
				TextBox txtGoodsCount = (TextBox)e.Item.FindControl("GoodsCount");
				txtGoodsCount.MaxLength = 3;
				// Client-side filter that allows only digit keypresses, matching the
				// three-character limit.
				txtGoodsCount.Attributes.Add("onkeypress","return regInput(this,	/^[0-9]+$/,String.fromCharCode(event.keyCode))");
				// A line found in the promotion cookie is a present: its price becomes the
				// promotional value and its quantity cannot be edited.
				string promotionValue = Cookie.GetCookie(this.cookiePromotion , goodsId);
				if(promotionValue != null)
				{
					gName.Text = gName.Text + " (<font color=red>" + this.Language.ShopCart_Present + "</font>)";
					txtGoodsCount.Enabled = false;
					BinderLiteral(gMemberPrice,Utils.GetMoneyString(promotionValue));
					memberPrice = Convert.ToDecimal(promotionValue);	
				}
				
				// Validators are built per row and accept 1 up to the row's GoodsCount column.
				RequiredFieldValidator reqGoodsCount = new RequiredFieldValidator();
				reqGoodsCount.ControlToValidate = txtGoodsCount.ID;
				reqGoodsCount.ErrorMessage =  this.Language.ShopCart_GoodsAmountErrorMessage;
				reqGoodsCount.Display=ValidatorDisplay.Dynamic;
															
				RangeValidator rvGoodsCount = new RangeValidator();
				rvGoodsCount.ControlToValidate = txtGoodsCount.ID;
				rvGoodsCount.ErrorMessage =  this.Language.ShopCart_GoodsAmountOvertopErrorMessage + "（" + drv["GoodsCount"].ToString() + " " + drv["GoodsUnit"].ToString() + "）";
				rvGoodsCount.MaximumValue = Convert.ToInt32(drv["GoodsCount"]).ToString(); 
				rvGoodsCount.MinimumValue = "1";
				rvGoodsCount.Type = ValidationDataType.Integer;
				rvGoodsCount.Display = ValidatorDisplay.Dynamic;
				
				Label labGoodsCheck = (Label)e.Item.FindControl("GoodsCheck");
				if(labGoodsCheck != null)
				{
					labGoodsCheck.Controls.Add(reqGoodsCount);
					labGoodsCheck.Controls.Add(rvGoodsCount);
				}
				
				string GoodsNameAttributes = "";

                // When a cookie named after the goods id exists, the text inside the last
                // parentheses of the name is used as the key. For example, "Shirt (Red,XL)" gives
                // "Red,XL", and the quantity is read from that key, falling back to the ShopCart
                // cookie.
                if (Cookie.GetCookieKey(goodsId) != null)
                {
                    GoodsNameAttributes = drv["GoodsName"].ToString();
                    GoodsNameAttributes = GoodsNameAttributes.Substring(GoodsNameAttributes.LastIndexOf("(") + 1, GoodsNameAttributes.LastIndexOf(")") - GoodsNameAttributes.LastIndexOf("(") - 1);
                    if (Cookie.GetCookie(goodsId, GoodsNameAttributes) != null)
                    {
				        BinderTextBox(txtGoodsCount,Cookie.GetCookie(goodsId ,GoodsNameAttributes));
                    }
                    else
                    {
                        BinderTextBox(txtGoodsCount, Cookie.GetCookie(this.cookieName, goodsId));
                    }
                }
                else
                {
                    BinderTextBox(txtGoodsCount, Cookie.GetCookie(this.cookieName, goodsId));
                }
				
				// For example, 12.50 × 3 gives 37.50; the price used here is already the
				// promotional price for present lines.
				decimal subTotal = Convert.ToDecimal(memberPrice) * Convert.ToInt32(txtGoodsCount.Text);
				BinderLiteral((Literal)e.Item.FindControl("SubTotal"),Utils.GetMoneyString(subTotal));

				goodsCount += Convert.ToInt32(txtGoodsCount.Text);
				ImageButton del = (ImageButton)e.Item.FindControl("Del");
				del.Attributes.Add("onclick","if(confirm('" + this.Language.ShopCart_DelGoods + "')){window.location = 'CalveLiaShopCart.aspx'}else{return false;}");
                // The argument is the goods id, or the id plus the attribute text;
                // ShopList_ItemCommand uses only the part before the first comma.
                if (GoodsNameAttributes == "")
                {
				    del.CommandArgument = goodsId;
                }
                else
                {
                    del.CommandArgument = goodsId + "," + GoodsNameAttributes;
                }
				// 处理商品促销,仅在促销方式为满足条件送礼品的时候才处理
				int spID = 0;
				// Uses the same rule as LoadPromotionData, the first of ClassID1 to ClassID5 whose
				// category has a nonzero SPID, so the id matches the keys in discountHt.
				if(salesPromotioniId == 0)
				{
					string prefix = "ClassID";
					for(int j=1;j<=5;j++)
					{
						TalleLor.Components.Business.Category c = new TalleLor.Components.Business.Category(Convert.ToInt32(this.drv[prefix + j.ToString()]));
						if(c.SPID != 0)
						{
							spID = c.SPID;
							break;
						}
					}
				}
				else
				{
					spID = this.salesPromotioniId;
				}
				// Applies the percentage: a subtotal of 37.50 at 90 becomes 33.75. The percentage
				// is also stored in the goodsDiscount cookie under the goods id.
				if(spID != 0 && discountHt[spID] != null)
				{
					subTotal = (subTotal * Convert.ToInt32(discountHt[spID]))/100;
					BinderLiteral((Literal)e.Item.FindControl("SubTotal"),Utils.GetMoneyString(subTotal) + " (<font color=red>" + discountHt[spID].ToString() + "</font>" + this.Language.ShopCart_Discount + ")");
					Cookie.SetCookie(this.cookieDiscount,goodsId,discountHt[spID].ToString());
				}
				// The total uses the discounted subtotal; weight uses the quantity from the text
				// box.
				sumTotal = sumTotal + subTotal;
				sumWeight = sumWeight + Convert.ToSingle(drv["GoodsWeight"]) * Convert.ToInt32(txtGoodsCount.Text);
			}
		}
		
		/// <summary>
		/// 项命令
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void ShopList_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			// Only the goods id before the first comma is passed to DeleteGoods.
			this.CurrentSC.DeleteGoods(Utils.GetID(e.CommandArgument.ToString().Split(',')[0]));
			this.redirect();
		}

		/// <summary>
		/// 调整购物车
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AdjustShopCar_Command(object sender, CommandEventArgs e)
		{
			// Hands the bound repeater to the cart, then redirects so the totals are recomputed
			// from the updated cart.
			CurrentSC.EditGoodsCount(this.ShopList);
			this.redirect();
		}
		/// <summary>
		/// Keeps the url query value on the redirect so the page stays in the same mode.
		/// </summary>
		public void redirect()
		{
			if(this.url != null)
			{
				this.Response.Redirect("CalveLiaShopCart.aspx?url="+url);
			}
			else
			{
				this.Response.Redirect("CalveLiaShopCart.aspx");
			}
		}

		/// <summary>
		/// 购物车步骤
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ShopCartStep_Click(object sender, System.EventArgs e)
		{
			// Saves edited quantities first; with a url value it goes to the consignee step,
			// otherwise to the view-cart step.
			CurrentSC.EditGoodsCount(this.ShopList);
			if(url != null)
			{
				this.Response.Redirect(TalleLor.Components.UrlLink.GetShopCartLink(ShopCarStep.ShoppingConsignee));
			}
			else
			{
				this.Response.Redirect(TalleLor.Components.UrlLink.GetShopCartLink(ShopCarStep.ViewShopCar));
			}
		}
		#region 处理商品促销

		/// <summary>
		/// 加载促销信息
		/// </summary>
		private void LoadPromotionData()
		{
			TalleLor.Components.Business.SalesPromotion sp = new TalleLor.Components.Business.SalesPromotion();
			// A nonzero id here switches every later step to the site-wide promotion.
			this.salesPromotioniId = sp.GetEnabledSPId();
			int	spId = 0;
			decimal money = 0 ;
			string prefix = "ClassID";
			if(this.dt != null)
			{
				foreach(System.Data.DataRow dr in this.dt.Rows)
				{	
					// Present lines are skipped so they count toward no spending threshold.
					if(TalleLor.Components.Utility.Cookie.GetCookie(this.cookiePromotion , dr["GoodsID"].ToString()) != null)
					{
						continue;
					}

					spId = 0;
					for(int j=1;j<=5;j++)
					{
						TalleLor.Components.Business.Category c = new TalleLor.Components.Business.Category(Convert.ToInt32(dr[prefix + j.ToString()]));
						if(c.SPID != 0)
						{
							spId = c.SPID;
							break;
						}
					}
					// Quantity comes from the ShopCart cookie; money collects every non-present
					// line whether or not it has a promotion.
					decimal subTotal = Convert.ToDecimal(dr["MemberPrice"])*Convert.ToInt32(TalleLor.Components.Utility.Cookie.GetCookie(this.cookieName,dr["GoodsID"].ToString()));
					money = money + subTotal;					
					// Per-category spending is only gathered when no site-wide promotion is
					// enabled; each new id is added to spids once.
					if(spId != 0 && this.salesPromotioniId == 0)
					{
						if(ht[spId] != null)
						{
							ht[spId] = Convert.ToDecimal(ht[spId]) + subTotal;
						}
						else
						{
							ht[spId] = subTotal;
							spids = spids + spId.ToString() + ",";
						}
					}
				}
			}
			
			TalleLor.Components.Business.SalesPromotionResult sPResults = new TalleLor.Components.Business.SalesPromotionResult();
			string multiIds = "";
			string giftIds = "";
			string discountIds = "";
			System.Data.DataTable dtGifts = null;

			// A site-wide promotion is credited with the whole cart total and becomes the only id
			// checked.
			if(salesPromotioniId != 0)
			{
				this.ht[this.salesPromotioniId] = money ;
				spids = this.salesPromotioniId.ToString();
			}
			else
			{
				if(spids.Length > 0)
				{
					spids = spids.Substring(0,spids.Length-1);
				}
			}
			// An empty spids splits into one empty string, which the loop skips.
			string[] spArr = spids.Split(',');
			if(spArr != null)
			{
				for(int i = 0;i<spArr.Length;i++)
				{
					if(spArr[i] == "")
					{
						continue;
					}
					sp = new TalleLor.Components.Business.SalesPromotion(Convert.ToInt32(spArr[i]));
					// Promotions that cannot be used are dropped before they are grouped by type.
					if(!sp.IsMayUse)
					{
						continue;
					}
					// Type 1 results feed the gift goods list, type 2 grants a gift certificate,
					// and type 3 records a discount.
					switch(sp.SPType)
					{
						case 1:
							multiIds = multiIds + spArr[i] + ",";
							break;
						case 2:
							giftIds = giftIds + spArr[i] + ",";
							break;
						case 3:
							discountIds = discountIds + spArr[i] + ",";
							break;
					}
				}
				
				if(multiIds.Length > 0)
				{
					multiIds = multiIds.Substring(0,multiIds.Length-1);
					dtGifts = sPResults.GetSalesPromotionResultsByResults(multiIds , 1);
				}

				if(giftIds.Length > 0)
				{
					giftIds = giftIds.Substring(0,giftIds.Length-1);					
					System.Data.DataTable dt1 = sPResults.GetSalesPromotionResultsByResults(giftIds , 2);
					if(dt1 != null)
					{
						foreach(System.Data.DataRow dr in dt1.Rows)
						{
							spId = Convert.ToInt32(dr["SPID"]);
							// Stops at the first result whose minimum spend is met, so at most one
							// certificate is stored and announced.
							if(Convert.ToDecimal(this.ht[spId]) >= Convert.ToDecimal(dr["MinConsumeMoney"]))
							{	
								TalleLor.Components.Utility.Cookie.SetCookie(this.cookieGC,dr["Re"].ToString());
								TalleLor.Components.Utility.MessageBox.Show(this.Page,this.Language.ShopCart_PresentGiftCertificateInfo_1.Replace("$giftCertificateName$",dr["GCName"].ToString()));
								break;
							}
						}
					}
				}

				if(discountIds.Length > 0)
				{
					discountIds = discountIds.Substring(0,discountIds.Length-1);
					System.Data.DataTable dt1 = sPResults.GetSalesPromotionResultsByResults(discountIds , 3);
					if(dt1 != null)
					{	
						foreach(System.Data.DataRow dr in dt1.Rows)
						{
							spId = Convert.ToInt32(dr["SPID"]);
							// The null check keeps the first qualifying result for each promotion
							// and ignores later rows for it.
							if(Convert.ToDecimal(this.ht[spId]) >= Convert.ToDecimal(dr["MinConsumeMoney"]) 
								&& discountHt[spId] == null)
							{
								discountHt[spId] = Convert.ToInt32(dr["Re"]);
							}
						}
					}
				}
			}
			// The gift list is bound only when type 1 results exist; otherwise the present panel
			// is hidden.
			if(dtGifts != null)
			{
				if(this.spGoodsList != null)
				{
					this.spGoodsList.DataSource = dtGifts;
					this.spGoodsList.DataBind();
				}
			}
			else
			{
				if(this.showPresent != null)
					this.showPresent.Visible = false;
			}
		}
		/// <summary>
		/// 绑定促销商品
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void spGoodsList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				System.Data.DataRowView drv = (System.Data.DataRowView)e.Item.DataItem;
				Panel pg = (Panel)e.Item.FindControl("pGoods");
				// Each gift row gets its own PromotionGoods control, filled from the row and the
				// money spent toward its promotion.
				PromotionGoods goods = (PromotionGoods)LoadControl("PromotionGoods.ascx");
				decimal money = Convert.ToDecimal(ht[Convert.ToInt32(drv["SPID"])]);
				string spID = drv["ID"].ToString();
				// 消费金额达到最低消费金额时,标记为有促销
				if(!this.isPromotion && money >= Convert.ToDecimal(drv["MinConsumeMoney"]))
				{
					this.isPromotion = true;
				}

				int qty = 0;
				string goodsID = drv["GoodsID"].ToString();
				// A gift already chosen through InitPromotionGoods shows its stored quantity and
				// sets isSelectedPresent.
				if(TalleLor.Components.Utility.Cookie.GetCookie(this.cookiePromotion,goodsID) != null)
				{
					qty = Convert.ToInt32(TalleLor.Components.Utility.Cookie.GetCookie(this.cookieName,goodsID));
					this.isSelectedPresent = true;
					
				}
				goods.Qty = qty;
				goods.ConsumeMoney = money;
				goods.InitPromotionGoodsInfo(drv);
				
				// Builds one JavaScript object per row, keyed by the result ID. Backslashes and
				// single quotes in the name are escaped so it stays a valid quoted string.
				this.promotionInfo.Append(string.Format("data_Promotions[{0}] = new data_promotion({1},{2},{3},{4},{5},{6},'{7}',{8});\n",
		                       						spID,
		                       						spID,
		                       						drv["SPID"],
		                       						drv["MinConsumeMoney"],
		                       						drv["AppendGoodsMoney"],
		                       						money.ToString(),
		                       						drv["PresentMode"],
		                       						drv["GoodsName"].ToString().Replace("\\", "\\\\").Replace("'", "\\'"),
													qty)); 
												 
				// promotionIds is filled in binding order starting at slot 0.
				this.promotionIDs.Append(string.Format("promotionIds[{0}] = {1};",(this.i ++).ToString(),drv["ID"]));
				pg.Controls.Add(goods);
				// 每行显示两个商品
				if(this.index >= 2)
				{
					this.index = 0;
					e.Item.Controls.Add(new System.Web.UI.LiteralControl("<tr></tr>"));
				}
				this.index++;
			}
		}
		/// <summary>
		/// 脚本
		/// </summary>
		private void Script()
		{
			// Runs after LoadData, so the builders already hold every gift row; the booleans are
			// lower-cased to be valid JavaScript.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("<script language='javascript'>");
			sb.Append(this.promotionInfo.ToString());
			sb.Append(this.promotionIDs.ToString());
			sb.Append("\n isPromotion = " + this.isPromotion.ToString().ToLower() + ";\n");
			sb.Append("isSelectedPresent = " + this.isSelectedPresent.ToString().ToLower() + ";\n");
			sb.Append("</script>");
			this.Page.RegisterStartupScript("promotion",sb.ToString());
		}	
		/// <summary>
		/// 初始化促销特价
		/// </summary>
		private void InitPromotionGoods()
		{
			// The query value has the form "resultId,qty|resultId,qty".
			if(Request.QueryString["promotionGoods"] != null)
			{
				string promotionGoods = Request.QueryString["promotionGoods"].ToString();
				string[] strArr ,arr;
				TalleLor.Components.Business.SalesPromotionResult spResult;
				strArr = promotionGoods.Split('|');
				// Previously chosen presents are removed from both cookies before the new choice
				// is stored.
				string[] cookiePromotionKeys =  TalleLor.Components.Utility.Cookie.GetCookieKey(cookiePromotion);
				if(cookiePromotionKeys != null)
				{
					for(int i = 0;i < cookiePromotionKeys.Length ;i++)
					{
                        TalleLor.Components.Utility.Cookie.RemoveCookie(cookieName, cookiePromotionKeys[i]);
						TalleLor.Components.Utility.Cookie.RemoveCookie(cookiePromotion , cookiePromotionKeys[i]);
					}
				}
				
				for(int i = 0;i < strArr.Length ;i++)
				{
					arr = strArr[i].Split(',');
					// Pieces that do not split into exactly two parts are ignored.
					if(arr!= null && arr.Length == 2)
					{
						spResult = new TalleLor.Components.Business.SalesPromotionResult(Convert.ToInt32(arr[0]));
						// The result's Result value is the key in both cookies: the quantity goes
						// into ShopCart and the promotional price into promotionGoods, which marks
						// the line as a present when ShopList binds.
						TalleLor.Components.Utility.Cookie.SetCookie(this.cookieName,spResult.Result.ToString(),arr[1]);
						TalleLor.Components.Utility.Cookie.SetCookie(this.cookiePromotion,spResult.Result.ToString(),spResult.AppendGoodsMoney.ToString());
					}
				}
			}
		}
		#endregion
		#endregion

	}
}
