/*
 * Confirmation view shown after an order is placed. It requires login and reads the order number
 * from the "OrderSuccess" cookie on the first load to show that number and the amount due. The
 * online-pay button starts payment using the payment id and order number stored in the same
 * cookie.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data.SqlClient;

	using TalleLor.Components;
	using TalleLor.Components.Utility;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;

	public class OrderSuccess : CalveLiaControl
	{
		#region 控件声明
		protected System.Web.UI.HtmlControls.HtmlForm ShowOrder;
		protected TalleLor.Web.Skin.MainHeader MainHeader;
		protected TalleLor.Web.Skin.MainFooter MainFooter;
		protected System.Web.UI.WebControls.Literal OrderFormNum;
		protected System.Web.UI.WebControls.Button OnlinePay;
		protected System.Web.UI.WebControls.Literal OrderMoney;
		protected System.Web.UI.HtmlControls.HtmlImage Logo;
		#endregion
		#region Web 窗体设计器生成的代码
		#region 页面事件区域
		protected void Page_Load(object sender, System.EventArgs e)
		{
			User.CheckLogin();

			if( !IsPostBack )
			{
				LoadData();

				BinderHtmlImage(Logo,"../../"+Utils.SiteLogo);
			}

			// Added on every request so the client-side ShowDiv message panel opens before the pay
			// postback.
			OnlinePay.Attributes.Add("onclick","ShowDiv('ShowMessage',false,2);");
		}
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.OnlinePay.Click += new System.EventHandler(this.OnlinePay_Click);
		}
		#endregion 
		#endregion

		#region 函数及过程
		private void LoadData()
		{
			OrderForm order = new OrderForm(Cookie.GetCookie("OrderSuccess","OrderFormNum"));
			BinderLiteral(OrderFormNum,order.Number);

			// Amount due = GoodsMoney + SendMethodMoney - UsedGCMoney; for example 100 + 10 - 5
			// gives 105.
			BinderLiteral(OrderMoney,Utils.GetMoneyString(order.GoodsMoney + order.SendMethodMoney - order.UsedGCMoney));

			// An IsSuccess value of 0 hides the pay button; the null check allows skins that leave
			// the button out.
			if(order.IsSuccess == 0)
			{
				if(OnlinePay!=null)
				{
					OnlinePay.Visible = false;
				}
			}
		}
		#endregion

		private void OnlinePay_Click(object sender, System.EventArgs e)
		{
			// The payment id and the order number both come from the "OrderSuccess" cookie set
			// earlier in the checkout.
			OnlinePay onlinePay = new OnlinePay(Convert.ToInt32(Cookie.GetCookie("OrderSuccess","PayMentID")));
			onlinePay.GetOnlinePay(Cookie.GetCookie("OrderSuccess","OrderFormNum"));
		}
	}
}
