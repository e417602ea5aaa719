/*
 * Admin order list page: it filters orders by number, state and date range, shows them in a paged
 * DataGrid, and lets an admin delete an order or change its state. OnInit wires the grid events
 * and then checks the order-management authority. Page_Load calls LoadData on every request, first
 * load or postback, so the filters are read and the grid is bound before any event handler runs.
 * Each grid handler then changes the page index or edit row and calls LoadData again to rebind.
 * The DataTable in Dt is shared between LoadData and ListOrder_ItemCreated, which sizes the custom
 * pager from its row count.
 */
namespace TalleLor.Web.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Controls;
	using TalleLor.Components;
	using TalleLor.Components.WebBase;
	using Business = TalleLor.Components.Business;

	/// <summary>
	///		AdminOrderForm 的摘要说明。
	/// </summary>
	public class AdminOrderForm :  CalveLiaAdminPage
	{
		protected HtmlForm Form1;
		protected TextBox OrderFormNum;
		protected TextBox JoinDate1;
		protected TextBox JoinDate2;
		protected DropDownList OrderState;
		protected Button SearchOrder;
		protected DropDownList countList;
		protected DataGrid ListOrder;

		/// <summary>
		/// On the first request the state list and the page-size list are filled once. The page
		/// size comes from the session so it carries over between visits, and defaults to 15.
		/// </summary>
		protected void Page_Load(Object sender, EventArgs e)
		{
			Page.SmartNavigation = false;
			if(!IsPostBack)
			{
				LoadDropList();
				string[] countListItems = {"10","15","20","25","30","35","40","45","50"};
				countList.DataSource = countListItems;
				countList.DataBind();
				if(Session["OrderListPageSize"] == null)
				{
					countList.SelectedValue = "15";
				}
				else
				{
					countList.SelectedValue = Session["OrderListPageSize"].ToString();
				}
			}
			// Clicking either date box calls the client-side oCalendarChs object, which has to
			// exist in the page's script.
			JoinDate1.Attributes["onclick"] = "oCalendarChs.getDateString(this,oCalendarChs)";
			JoinDate2.Attributes["onclick"] = "oCalendarChs.getDateString(this,oCalendarChs)";
			// This also runs on postbacks, so a search needs no handler code: the filter fields
			// are read here before any event handler runs, and the handlers rebind again after
			// changing page or edit state.
			LoadData();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			// The authority check comes after base.OnInit and before Page_Load loads any order
			// data.
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.SearchOrder.Click += new System.EventHandler(this.SearchOrder_Click);
			this.ListOrder.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.ListOrder_ItemCreated);
			this.ListOrder.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListOrder_ItemCommand);
			this.ListOrder.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.ListOrder_PageIndexChanged);
			this.ListOrder.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListOrder_CancelCommand);
			this.ListOrder.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListOrder_EditCommand);
			this.ListOrder.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.ListOrder_UpdateCommand);
			this.ListOrder.ItemDataBound += new DataGridItemEventHandler(this.ListOrder_ItemDataBound);
			this.ListOrder.SelectedIndexChanged += new System.EventHandler(this.ListOrder_SelectedIndexChanged);
		}
		#endregion

		private void IsHaveAuth()
		{
			CheckAuth(Business.AuthorityName.OrderManage);
		}

		#region AdminOrderForm - 私有成员
		/// <summary>
		/// 加载数据并为控件绑定数据
		/// </summary>
		private void LoadData()
		{
			string State;
			Business.OrderForm Order = new Business.OrderForm();
			// On the first request the filters come from the query string, as in AdminShopInfo's
			// links (search=order number, state=state index). A missing state means 0, and a
			// non-numeric state makes Convert.ToInt32 throw.
			if(!IsPostBack)
			{
				string Search = Request.QueryString["search"];
				State = Request.QueryString["state"];
				if(Search != null)
				{
					Order.Number = Search;
					OrderFormNum.Text = Search;
				}
				if(State == null)
				{
					State = "0";
				}
				Order.State = Convert.ToInt32(State);
			}
			else
			{
				Order.Number = OrderFormNum.Text.Trim();
				Order.State = Convert.ToInt32(OrderState.SelectedValue);
				// 获取订单状态
				State = Order.State.ToString();
				// The date range applies only when both boxes hold dates; a single valid date is
				// ignored.
				if(Utils.IsDate(JoinDate1.Text) && Utils.IsDate(JoinDate2.Text))
				{
					// 获取订单的时间范围
					Order.SearchStartDate = JoinDate1.Text;
					Order.SearchEndDate = JoinDate2.Text;
				}
			}

			// Dt is kept so that ListOrder_ItemCreated can read its row count when it builds the
			// pager.
			Dt = Order.SelectOrderForm();
			ListOrder.DataKeyField = "OrderFormID";
			ListOrder.DataSource = Dt;
			// Saving the chosen size here lets the next first-request Page_Load restore it.
			Session["OrderListPageSize"] = countList.SelectedValue;
			ListOrder.PageSize = Convert.ToInt32(countList.SelectedValue);
			ListOrder.CurrentPageIndex = Utils.GetCurrentPage(ListOrder,Dt);
			// After binding, a startup script sets the client navigation index. State 0 maps to 6
			// and any other state maps to itself, so state=2 gives currentVavi = 2.
			ListOrder.DataBind();
			// 显示正确的导航区
			Page.RegisterStartupScript("navi","<script>var currentVavi = " + (State=="0"?"6":State) + ";window.onload = SetCurrentNavi</script>");
		}
		/// <summary>
		/// 加载下拉列表框数据
		/// </summary>
		private void LoadDropList()
		{
			ListItem item;
			// Item values are the array indexes, so each option's value equals the state number
			// that LoadData filters on. The option matching the state query value is preselected.
			string[] ss = Business.OrderForm.OrderStates3;
			for(int i = 0;i < ss.Length;i++)
			{
				item = new ListItem(ss[i],i.ToString());
				if(Request.QueryString["state"] != null)
				{
					if(Request.QueryString["state"] == i.ToString())
					{
						item.Selected=true;
					}
				}
				OrderState.Items.Add(item);
			}
			OrderState.DataBind();
		}

		/// <summary>
		/// 对DataGrid中的某些属性进行操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListOrder_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			// 如果是数据项，那么为删除按钮增加确认信息
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// The delete link sits in the second-to-last column; the confirm prompt cancels
				// the postback when the admin declines.
				LinkButton bt = (LinkButton)e.Item.Cells[e.Item.Cells.Count-2].FindControl("OrderDel");
				bt.Attributes.Add("onclick","return confirm('您确定要删除该订单吗？');");
				Utils.SetRowColor(e);
			}
			// 如果是标题行，那么单击全选按钮时所有的复选框都为选中状态
			if(e.Item.ItemType == ListItemType.Header)
			{
				((CheckBox)e.Item.FindControl("CheckAll")).Attributes.Add("onclick","CheckAll(this,"+ ListOrder.ClientID +")");
				this.RegisterStartupScript("Check",Utils.CheckAll());
			}

			// 创建分页控件
			if(e.Item.ItemType == ListItemType.Pager)
			{
				// The grid's own pager cell is replaced by a Pagination control. Its page index is
				// 1-based, hence the +1, and when Dt is null the record total stays 0.
				Pagination pg = new Pagination();
				int recordcount = 0;
				if(Dt != null) recordcount = Dt.DefaultView.Count;
				pg.TotalRecord = recordcount;
				pg.CurrentPageIndex = (ListOrder.CurrentPageIndex + 1);
				pg.PageSize = ListOrder.PageSize;
				pg.ChangePageClick += new CommandEventHandler(pg_ChangePageClick);
				pg.SelectedChangePage += new EventHandler(pg_SelectedChangePage);
				pg.EnableViewState = true;
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(pg);
			}
		}

		private void ListOrder_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			ListOrder.CurrentPageIndex = e.NewPageIndex;
			ListOrder.EditItemIndex = -1;
			LoadData();
		}

		/// <summary>
		/// 订单表格Repeater 绑定数据处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ListOrder_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// OrderStates4 is indexed by order state number, both for the labels here and for the
			// edit dropdown below.
			string[] ss = Business.OrderForm.OrderStates4;
			string supplierOrder = "";
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				Business.OrderForm OrderForm = new Business.OrderForm(((DataRowView)e.Item.DataItem).Row);
				Literal Istate = new Literal();
				// State 0 is shown in red, with a row tooltip telling the admin to confirm payment
				// before shipping.
				if(OrderForm.State == 0)
				{
					e.Item.Attributes.Add("title","该订单可能被非法修改，请确认货款到后在发货！");
					Istate.Text = "<Font color = red>"+ ss[OrderForm.State] +"</font>　";
				}
				else
				{
					Istate.Text = ss[OrderForm.State] + " ";
				}
				// Inserting at position 0 puts the label before the cell's existing controls.
				e.Item.Cells[8].Controls.AddAt(0,Istate);
				e.Item.Cells[6].Text = OrderForm.GoodsMoney.ToString();
				// 检测订单支付状态
				if(e.Item.Cells[e.Item.Cells.Count-1].Text == "2")
				{
					supplierOrder = "<Font color = red>(支付成功)</font>";
				}
				// The last column's text is read as a payment status; only "2" appends the red
				// payment-succeeded note to column 3.
				e.Item.Cells[3].Text = e.Item.Cells[3].Text + supplierOrder;
				// The link opens the order's detail page in a new window, keyed by the row's
				// OrderFormID.
				HyperLink Link = (HyperLink)e.Item.Cells[e.Item.Cells.Count-1].FindControl("OrderLink");
				Link.NavigateUrl = "AdminOrderFormShow.aspx?id="+ ListOrder.DataKeys[e.Item.ItemIndex];
				Link.Target = "_blank";
			}
			// 编辑的时候加载下拉列表框
			if(e.Item.ItemType == ListItemType.EditItem)
			{
				// In the edit row, columns 3 to 6 are turned back into plain text from their edit
				// boxes, so only the state can be changed. Column 6 must parse as a decimal, or
				// Convert.ToDecimal throws.
				e.Item.Cells[3].Text = ((TextBox)e.Item.Cells[3].Controls[0]).Text;
				e.Item.Cells[4].Text = ((TextBox)e.Item.Cells[4].Controls[0]).Text;
				e.Item.Cells[5].Text = ((TextBox)e.Item.Cells[5].Controls[0]).Text;
				e.Item.Cells[6].Text = Utils.GetMoneyString(Convert.ToDecimal(((TextBox)e.Item.Cells[6].Controls[0]).Text));
				DropDownList OrderState = new DropDownList();
				OrderState.ID = "LState";
				int BackupState = Convert.ToInt32(((TextBox)e.Item.Cells[7].Controls[0]).Text);
				// The loop starts at 1, so state 0 cannot be chosen. The row's current state from
				// column 7 is preselected, column 7 is emptied, and the list goes into column 8 as
				// LState, which ListOrder_UpdateCommand reads.
				for(int i = 1;i < ss.Length;i++)
				{
					ListItem item = new ListItem(ss[i],i.ToString());
					if(BackupState == i)
					{
						item.Selected=true;
					}
					OrderState.Items.Add(item);
				}
				OrderState.DataBind();
				e.Item.Cells[7].Text = "";
				e.Item.Cells[8].Controls.AddAt(0,OrderState);
			}
		}

		/// <summary>
		/// 处理Repater事件
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void ListOrder_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				switch(e.CommandName)
				{
					// 删除订单
					case "Del":
						Business.OrderForm OrderForm = new Business.OrderForm(Convert.ToInt32(ListOrder.DataKeys[e.Item.ItemIndex]));
						OrderForm.Delete();
						break;
				}
			}
			// The grid is rebound after every command, whether or not it was a delete.
			LoadData();
		}

		/// <summary>
		/// 切换到编辑模式
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void ListOrder_EditCommand(object source, DataGridCommandEventArgs e)
		{
			ListOrder.EditItemIndex = e.Item.ItemIndex;
			LoadData();
		}

		/// <summary>
		/// 从编辑模式切换为查看模式
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void ListOrder_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			ListOrder.EditItemIndex = -1;
			LoadData();
		}

		/// <summary>
		/// 处理订单编辑信息
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void ListOrder_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			Business.OrderForm OrderForm = new Business.OrderForm(Convert.ToInt32(ListOrder.DataKeys[e.Item.ItemIndex]));
			int previousState = OrderForm.State;
			// LState can be found here only because the Page_Load rebind in edit mode recreated it
			// through ListOrder_ItemDataBound.
			OrderForm.State = Convert.ToInt32(((DropDownList)e.Item.FindControl("LState")).SelectedValue);
			OrderForm.Update();
			// 如果选择了确认订单
			OrderForm.GetOrderFormGoods(OrderForm);
			// Points and gift-certificate use are applied only when the state changes into 3. For
			// example, 1 to 3 credits the user with GoodsMoney, while saving 3 again skips it, so
			// repeated saves do not credit twice.
			if(OrderForm.State == 3 && previousState != 3)
			{
				// 给订单用户增加积分
				Business.User User = new Business.User(OrderForm.UserID);
				User.Upgrade(OrderForm.GoodsMoney);
				// 减少代金券次数
				if(OrderForm.GCID != 0)
				{
					Business.GiftCertificate Gift = new Business.GiftCertificate(OrderForm.GCID);
					Gift.AddUser(OrderForm.UserID);
				}
			}
			ListOrder.EditItemIndex = -1;
			LoadData();
		}

		/// <summary>
		/// 搜索订单
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchOrder_Click(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// 翻页到指定页码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pg_ChangePageClick(object sender, CommandEventArgs e)
		{
			// The command argument is used directly as the grid page index; LoadData then sets the
			// index through Utils.GetCurrentPage.
			ListOrder.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
			LoadData();
		}

		/// <summary>
		/// 公共翻页
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pg_SelectedChangePage(object sender, EventArgs e)
		{
			// Here the sender is the pager's page dropdown, and its selected value becomes the
			// page index.
			ListOrder.CurrentPageIndex = Convert.ToInt32(((DropDownList)sender).SelectedValue);
			LoadData();
		}

		private void ListOrder_SelectedIndexChanged(object sender, EventArgs e)
		{
		
		}
		#endregion
	}
}
