/*
 * Shows the logged-in member's orders, filtered by state, order number and date range. Page_Load
 * runs its full sequence on every request, including postbacks. It binds the state drop-down,
 * registers a popup-calendar script with Chinese labels and a client searchOrder function that
 * reloads the page with the filters in the query string, then calls InitData. InitData builds an
 * OrderForm filter from the query string, searches for the cookie's user id and passes the result
 * to BindData. BindData either pages the rows into OrderList or shows an empty-state message. Each
 * row offers a Cancel command unless the order is already cancelled or sent; the command updates
 * the state and reloads the list.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Data;
	using System.Text;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;
	using TalleLor.Components.WebBase;
	using OrderFormState = TalleLor.Components.Business.MyEnums.OrderState;

	public class OrderAdmin : CalveLiaControl
	{
		#region 成员
		/// <summary>
		/// 当前登录帐号
		/// </summary>
		protected System.Web.UI.WebControls.Literal CurrentUser;
		/// <summary>
		/// 所有订单总数量
		/// </summary>
		protected System.Web.UI.WebControls.Literal TotalCount;
		protected System.Web.UI.WebControls.Repeater OrderList;

		/// <summary>
		/// Paging link template built in InitData and read by BindData, so InitData has to set it
		/// first.
		/// </summary>
		private string url;
	
		#endregion
		#region 控件的声明
		protected System.Web.UI.HtmlControls.HtmlForm form;
		protected TalleLor.Web.Skin.MainHeader MainHeader;
		protected TalleLor.Web.Skin.LeftMenu LeftMenu;
		protected TalleLor.Web.Skin.MainFooter MainFooter;
		protected System.Web.UI.WebControls.Panel CurrentOrder;
		protected System.Web.UI.WebControls.Literal NoOrder;

		protected System.Web.UI.WebControls.Button SearchOrder;
		protected System.Web.UI.WebControls.Panel SearchOrderList;
		protected System.Web.UI.WebControls.Panel InexistenceOrder;
		protected System.Web.UI.WebControls.Literal HeaderTitle;
		protected System.Web.UI.WebControls.Literal HeaderDescription;
		protected System.Web.UI.WebControls.Literal HeaderBulletinDate;
		protected System.Web.UI.WebControls.Literal PageSize;
		protected System.Web.UI.WebControls.Literal PageNumber;
		protected System.Web.UI.WebControls.Panel Paging;
		protected System.Web.UI.WebControls.DropDownList OrderState;
		protected System.Web.UI.WebControls.Literal HeaderKeyWords;
		#endregion
		#region 页面初始化事件
		protected void Page_Load(object sender, EventArgs e)
		{
			BinderLiteral(HeaderTitle,Language.Member_OrderList_PageTitle);
			BinderLiteral(HeaderBulletinDate,DateTime.Now.ToString("d"));

			CurrentUser.Text = User.GetUserCookie(1);

			// The list is filled before InitData so that setting SelectedValue from os finds a
			// matching item.
			OrderForm.BindDropDownList(OrderState);
			InitCalendar();
			InitSearch();
			InitData();
		}
		#region 设置日历(原则上应该写在一个公共js文件中)

		private void InitCalendar()
		{
			StringBuilder oStr = new StringBuilder();
			oStr.Append("<script >");
			
			oStr.Append("var oCalendarChs= new PopupCalendar('oCalendarChs');");
			oStr.Append("oCalendarChs.weekDaySting=new Array('日','一','二','三','四','五','六');");
			oStr.Append("oCalendarChs.monthSting=new Array('一月','二月','三月','四月','五月','六月','七月','八月','九月','十月','十一月','十二月');");
			oStr.Append("oCalendarChs.oBtnTodayTitle='今天';");
			oStr.Append("oCalendarChs.oBtnCancelTitle='取消';");
			oStr.Append("oCalendarChs.Init();");
			oStr.Append("</script>");
			string strScript = oStr.ToString();
			// ASP.NET ignores a second registration under the same key, so the calendar script is
			// emitted once per page.
			this.Page.RegisterClientScriptBlock("Setfirstfocus", strScript);
			
		}
		#endregion

		#region 搜索
		/// <summary>
		/// 在日期区间内搜索订单
		/// </summary>
		private void InitSearch()
		{
			if(!this.Page.IsStartupScriptRegistered("searchOrder"))
			{
				StringBuilder strScripts = new StringBuilder();
				strScripts.Append("<script >");
				strScripts.Append("function searchOrder(){");
				strScripts.Append("var o = document.getElementById('orderID');");
				strScripts.Append("var s = document.getElementById('start');");
				strScripts.Append("var e = document.getElementById('end');");
                // The server drop-down's client id differs from its server id, so ClientID is
                // written into the script.
                strScripts.Append("var os = document.getElementById('" + this.OrderState.ClientID + "');");
                // Filtering is a plain GET to MemberShip.aspx?c=1, which carries the orderID,
                // start and end input values and the selected state as o, s, e and os for InitData
                // to read.
                strScripts.Append("window.location = 'MemberShip.aspx?c=1&o='+o.value+'&s='+s.value+'&e='+e.value+'&os='+os.options[os.selectedIndex].value;}");
				strScripts.Append("</script>");
                
				string _strScripts = strScripts.ToString();
				this.Page.RegisterStartupScript("searchOrder", _strScripts);

			}
		}
		#endregion 
		#endregion
		#region 数据初始化
		private void InitData()
		{
			// A missing os means 0; a non-numeric os makes Convert.ToInt32 throw FormatException.
			int _os = Request.QueryString["os"] != null ? Convert.ToInt32(Request.QueryString["os"]) : 0;
		
			this.Page.RegisterStartupScript( "SetCurrentNavi", "<script>SetCurrentNavi(" + _os.ToString() + ")</script>" );

            OrderForm order = new OrderForm();
            order.State = _os;
            OrderState.SelectedValue=_os.ToString();

			//订单号
			if (Request.QueryString["o"] != null)
			{
				order.Number=Request.QueryString["o"];
			}
			//开始日期
			if (Request.QueryString["s"] != null)
			{
				order.SearchStartDate = Request.QueryString["s"];
			}
			//结束日期
			if (Request.QueryString["e"] != null)
			{
				order.SearchEndDate = Request.QueryString["e"];
			}
			
            // Rebuilds the query with the raw filter values so pager links keep the filter, with
            // $Page$ standing for the page number.
            this.url="MemberShip.aspx?c=1&o="+Request.QueryString["o"]+"&s="+Request.QueryString["s"]+"&e="+Request.QueryString["e"]+"&os="+Request.QueryString["os"]+"&page=$Page$";
			
            DataTable dt = order.OrderFormSearch(Convert.ToInt32(Utils.IsNumericForTry(User.GetUserCookie(0),"0")));
            if (dt == null)
                dt = new DataTable();
            dataView = dt.DefaultView;
			BindData(dataView);
		}
		#endregion

		#region 信息列表绑定
		/// <summary>
		/// 信息列表绑定
		/// </summary>
		private void BindData(DataView dataView)
		{
			// A null or empty view shows a total of 0 and the empty-state panels instead of
			// binding.
			if(dataView != null && dataView.Count > 0)
			{
				Paging.Controls.Clear();
				Paging.Controls.AddAt(0, Pagination.Paging());

				Pagination pager = new Pagination();
				pager.PageSize = Convert.ToInt32(PageSize.Text);
				pager.PageNumber = Convert.ToInt32(PageNumber.Text);

				pager.RepeaterDataBind( OrderList , dataView , Paging, url);

				// The total counts every filtered row, not just the rows on the current page.
				TotalCount.Text = dataView.Count.ToString();
			}
			else
			{
                TotalCount.Text = "0";
                InexistenceOrder.Visible = true;

				// Without os no search was made, so the plain "no orders" text is shown. With os,
				// the search-empty text is shown and the search result list is hidden.
				if(Request.QueryString["os"] == null)
				{
					CurrentOrder.Visible = false;
					NoOrder.Text = Language.Member_OrderList_Empty;
				}
				else
				{
					CurrentOrder.Visible = true;
					SearchOrderList.Visible = false;
					NoOrder.Text = Language.Member_OrderList_SearchOrderEmpty;
				}
			}
		}

		#endregion

		#region 定义成员方法
		private void OrderList_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item ||e.Item.ItemType==ListItemType.AlternatingItem)
			{
				drv=(DataRowView) e.Item.DataItem;

				//订单号
				HtmlAnchor orderFormNumber = (HtmlAnchor)e.Item.FindControl("OrderFormNumber");
				BinderHtmlAnchor(orderFormNumber,drv["OrderFormNum"].ToString(),"../../"+UrlLink.GetOrderView(drv["OrderFormID"].ToString()),true);
				
				Literal litControl = (Literal)e.Item.FindControl("JoinDate");
				BinderLiteral( litControl , Convert.ToDateTime(drv["JoinDate"]).ToString() );

				litControl = (Literal)e.Item.FindControl("UserName");
				BinderLiteral(litControl,drv["CName"].ToString());
					
				litControl = (Literal)e.Item.FindControl("SendMethodName");
				BinderLiteral(litControl,drv["SendMethodName"].ToString());
					
                litControl = (Literal)e.Item.FindControl("PayMentName");
				BinderLiteral(litControl,drv["PayMentName"].ToString());
				
				litControl = (Literal)e.Item.FindControl("GoodsMoney");
				BinderLiteral(litControl,Utils.GetMoneyString(Convert.ToDecimal(drv["GoodsMoney"])));
				
				litControl = (Literal)e.Item.FindControl("State");
                BinderLiteral(litControl, OrderForm.OrderStates2[Convert.ToInt32(drv["State"])]);
				//查看
				HyperLink viewOrder = (HyperLink)e.Item.FindControl("OrderLink");
				BinderHyperLink(viewOrder,"../../"+UrlLink.GetOrderView(drv["OrderFormID"].ToString()),"Images/show.gif",true,Language.Member_OrderList_ViewOrderText);
				
				//取消
				LinkButton cancelOrder = (LinkButton)e.Item.FindControl("Cancel");
				string strState = drv["State"].ToString();
				// The state is compared as the string form of the enum's integer value. Cancelled
				// and sent orders get a disabled button with no command attached.
				if(strState == Convert.ToInt32(OrderFormState.Cancel).ToString() || strState == Convert.ToInt32(OrderFormState.Send).ToString())
				{
					cancelOrder.Enabled = false;
				}
				else
				{
					cancelOrder.CommandName = "Cancel";
					cancelOrder.CommandArgument = drv["OrderFormID"].ToString();
					cancelOrder.Attributes.Add("onclick","return confirm('"+Language.Member_OrderList_Cancel_Order+"')");
				}
				
			}
		}
		#endregion

		#region 订单绑定
		private void OrderList_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			// Only "Cancel" changes the order; any other command still falls through to the reload
			// below.
			OrderForm order = new OrderForm(Convert.ToInt32(e.CommandArgument));
            DataTable dt;
			switch (e.CommandName)
			{
				case "Cancel":
					order.State = Convert.ToInt32(OrderFormState.Cancel);
					order.Update();
					break;
			}
			// This search assigns dataView, and InitData then queries again from the current query
			// string and rebinds, so the list shows the updated state.
			dt = order.OrderFormSearch(Convert.ToInt32(User.GetUserCookie(0)));
            if (dt == null)
                dt = new DataTable();
            dataView = dt.DefaultView;
			InitData();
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
			this.OrderList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.OrderList_ItemDataBound);
			this.OrderList.ItemCommand += new System.Web.UI.WebControls.RepeaterCommandEventHandler(this.OrderList_ItemCommand);

		}
		#endregion
	}
}
