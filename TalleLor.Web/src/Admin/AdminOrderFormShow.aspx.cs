using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
    /// <summary>
    ///		AdminOrderFormShow 的摘要说明。
    /// </summary>
    public class AdminOrderFormShow : CalveLiaAdminPage
    {
        protected System.Web.UI.WebControls.Literal GoodsName;
        protected System.Web.UI.WebControls.Literal GoodsUnit;
        protected System.Web.UI.WebControls.Literal GoodsCount;
        protected System.Web.UI.WebControls.Literal MarketPrice;
        protected System.Web.UI.WebControls.Literal MemberPrice;
        protected System.Web.UI.WebControls.Literal GoodsCountMoney;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        #region 属性
        protected System.Web.UI.WebControls.Literal OrderFormNum;
		protected System.Web.UI.WebControls.Literal JoinDate;
		protected System.Web.UI.WebControls.Repeater ListGoods;
		protected System.Web.UI.WebControls.Literal GoodsMoney;
		protected System.Web.UI.WebControls.Literal SendMethodMoney;
		protected System.Web.UI.WebControls.Literal OrderFormMoney;
		protected System.Web.UI.WebControls.Literal CName;
		protected System.Web.UI.WebControls.Literal CEmail;
		protected System.Web.UI.WebControls.Literal CTelephone;
		protected System.Web.UI.WebControls.Literal CZipCode;
		protected System.Web.UI.WebControls.Literal PayMentName;
		protected System.Web.UI.WebControls.Literal SendMethodName;
		protected System.Web.UI.WebControls.Literal CAddress;
		protected System.Web.UI.WebControls.Literal Remark;
		protected System.Web.UI.WebControls.Literal InvoiceInfo;
		#endregion

		#region Page_Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				LoadData();
			}
		}
		#endregion

		#region OnInit
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
			IsHaveAuth();
		}

		private void InitializeComponent()
		{
		    this.ListGoods.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.ListGoods_ItemDataBound);

		}
		#endregion

		#region IsHaveAuth
		private void IsHaveAuth()
		{
			CheckAuth(AuthorityName.Member);
		}
		#endregion

		#region LoadData
		private void LoadData()
		{
            OrderForm of = new OrderForm(Convert.ToInt32(Request.QueryString["id"]));

			CName.Text = HttpUtility.HtmlEncode(of.CName);
			CEmail.Text = HttpUtility.HtmlEncode(of.CEmail);
			CTelephone.Text = HttpUtility.HtmlEncode(of.CTelephone);
			CZipCode.Text = HttpUtility.HtmlEncode(of.CZipCode);
			PayMentName.Text = of.PaymentName;
			if(of.IsSuccess == 2)
			{
				PayMentName.Text += "<font color = red>（支付成功）</font>";
			}
			SendMethodName.Text = of.SendMethodName;
			CAddress.Text = HttpUtility.HtmlEncode(of.CAddress);
			Remark.Text = HttpUtility.HtmlEncode(of.Remark);
            if (of.NeedInvoice)
            {
                InvoiceInfo.Text = "需要发票　发票票头：" + HttpUtility.HtmlEncode(of.InvoiceTitle);
            }
			OrderFormNum.Text = of.Number;
			JoinDate.Text = of.JoinDate.ToString();
			GoodsMoney.Text = Utils.GetMoneyString(of.GoodsMoney);
			SendMethodMoney.Text = Utils.GetMoneyString(of.SendMethodMoney);
			OrderFormMoney.Text = Utils.GetMoneyString(of.GoodsMoney + of.SendMethodMoney);
            if (of.UsedGCMoney != 0)
            {
                OrderFormMoney.Text += " (已支付" + Utils.GetMoneyString(of.UsedGCMoney) + ")";
            }
			
            Dt = of.GetOrderFormDetailAndGoodsProvider();
			ListGoods.DataSource = Dt;
			ListGoods.DataBind();
			if(goodsTotalMoney > of.GoodsMoney)
			{
				int Discount=Convert.ToInt32(of.GoodsMoney/goodsTotalMoney*100);
				GoodsMoney.Text += "<font color = blue>(享受" + Discount.ToString() + "折上折优惠)</font>";
			}
			
		}

		#endregion

		#region ListGoods_ItemDataBound
		private decimal goodsTotalMoney = new decimal(0);

		private void ListGoods_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{

				Drv = (DataRowView)e.Item.DataItem;

                Components.Business.GoodsProvider gp = new Components.Business.GoodsProvider(Drv.Row);
				
				string number = Drv["GoodsNumber"].ToString();
				if(number.Trim() == "")  number = " - ";

				BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("GoodsNumber"),number);
				BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("GoodsName"),Drv["GoodsName"].ToString());
				BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("GoodsUnit"),Drv["GoodsUnit"].ToString());
				BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("GoodsCount"),Drv["GoodsCount"].ToString());
				BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("MarketPrice"), Utils.GetMoneyString(Convert.ToDecimal(Drv["MarketPrice"])));
				BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("MemberPrice"), Utils.GetMoneyString(Convert.ToDecimal(Drv["MemberPrice"])));
				Literal GoodsCountMoney = (System.Web.UI.WebControls.Literal)e.Item.FindControl("GoodsCountMoney");
				int Discount=Utils.GetID(Drv["Discount"], 100);
				decimal TotalMoney= Convert.ToInt32(Drv["GoodsCount"]) * Convert.ToDecimal(Drv["MemberPrice"])*Discount/100;
				BinderLiteral(GoodsCountMoney, Utils.GetMoneyString(TotalMoney));
				if(Discount != 100)
					GoodsCountMoney.Text+=" (<font color=red>" +Discount +"</font>折优惠)";
                string providerString = "无供货商";
                if (!gp.HaveError)
                {
                    providerString = gp.RealName;

                }
                BinderLiteral((Literal)e.Item.FindControl("provider"), providerString);

				goodsTotalMoney += TotalMoney;
			}
		}
		#endregion
    }
}
