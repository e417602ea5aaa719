/*
 * Lists the carrier history returned by OrderForm.GetCarriersHistoryInfo for the FeederID in the
 * query string and for the date range in the two text boxes. On each request Page_Load reads the
 * inputs through InitQueryString, emits a startup script with the feeder ID and provider list,
 * then binds the grid in LoadData. The chosen page size is kept in Session["OrderListPageSize"]. A
 * Pagination control replaces the grid's pager, and each data row links to the total and download
 * pages for its feeder and request time.
 */
namespace TalleLor.Web.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Components;
	using Components.Business;
	using Components.WebBase;
	using Controls;


	/// <summary>
	///		AdminCarrierHistory 的摘要说明。
	/// </summary>
	public class AdminCarrierHistory : CalveLiaAdminPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox RequestTime1;
		protected System.Web.UI.WebControls.TextBox RequestTime2;
		protected System.Web.UI.WebControls.DropDownList countList;
		protected System.Web.UI.WebControls.DataGrid dataGrid;
		protected System.Web.UI.WebControls.Label errorMessage;
		protected System.Web.UI.WebControls.Literal CarrierFormCount;
		protected System.Web.UI.WebControls.Literal MonthMoney;
		protected int feederID;
		protected System.Data.DataTable dt;
		protected OrderForm of;
		protected string startTime;
		protected string endTime;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// The size list is filled only on the first request; on postbacks the dropdown
				// keeps its items and selection through view state.
				string[] strCounts = new string[]{"10", "15", "20", "25", "30", "35", "40", "45", "50"};
				countList.DataSource = strCounts;
				countList.DataBind();

				if (Session["OrderListPageSize"] == null)
				{
					countList.SelectedValue = "15";
				}
				else
				{
					// SelectedValue must match one of the items above, otherwise the dropdown
					// rejects it with an exception.
					countList.SelectedValue = Session["OrderListPageSize"].ToString();
				}
			}

			SmartNavigation = false;
			RequestTime1.Attributes["onclick"]="oCalendarChs.getDateString(this,oCalendarChs)";
			RequestTime2.Attributes["onclick"]="oCalendarChs.getDateString(this,oCalendarChs)";

			// The order matters: LoadScript reads feederID, and LoadData reads startTime, endTime
			// and of, which are all set first.
			of = new OrderForm();
			InitQueryString();	
			LoadScript();
			LoadData();
		}
		
		#region 
		
		/// <summary>
		/// 初始化查询参数
		/// </summary>
		private void InitQueryString() 
		{
			// If either box is empty or not a date, startTime and endTime stay null and are passed
			// to the query as null.
			if(Utils.IsDate(RequestTime1.Text) && Utils.IsDate(RequestTime2.Text))
			{
				startTime = RequestTime1.Text;
				endTime = RequestTime2.Text;
			
			}	
			// -1 is given to Utils.GetID as the default for the FeederID value.
			feederID = Utils.GetID(Request.QueryString["FeederID"],-1);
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
			IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		/// 
		private void InitializeComponent()
		{
			this.dataGrid.ItemCreated += new DataGridItemEventHandler(dataGrid_ItemCreated);
			this.dataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(this.dataGrid_PageIndexChanged);	
			this.dataGrid.ItemDataBound += new DataGridItemEventHandler(this.dataGrid_ItemDataBound);	
		}
		#endregion
		
		#region ItemCreated 事件
		private void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
		{
			// Only header and footer rows are excluded, so the pager row is coloured as well.
			if (e.Item.ItemType != ListItemType.Header & e.Item.ItemType != ListItemType.Footer)
			{
				Utils.SetRowColor(e);
			}
			if (e.Item.ItemType == ListItemType.Pager)
			{
				Pagination p = new Pagination();
				
				// The grid keeps view state, so on a postback its rows can be recreated before
				// LoadData has filled dt; the null check covers that case with a count of 0.
				p.TotalRecord = dt == null ? 0 : dt.DefaultView.Count;
				p.CurrentPageIndex = dataGrid.CurrentPageIndex + 1;
				p.PageSize = dataGrid.PageSize;
				p.ChangePageClick += new CommandEventHandler(pg_ChangePageClick);
				p.SelectedChangePage += new EventHandler(pg_SelectedChangePage);
				p.EnableViewState = true;
				e.Item.Cells[0].Controls.Clear();
				e.Item.Cells[0].Controls.Add(p);
			}
		}
		#endregion
		
		#region 
		/// <summary>
		/// 获取所有物流公司名称
		/// </summary>
		/// <returns></returns>
		private string getFeederString()
		{
			Components.Business.GoodsProvider goodsProvider =new Components.Business.GoodsProvider();
			DataTable Dt = goodsProvider.GetGoodsProviders();
			System.Text.StringBuilder feeders = new System.Text.StringBuilder();
			if(Dt!=null) 
			{
				foreach(DataRow row in Dt.Rows)
				{
					goodsProvider = new Components.Business.GoodsProvider(row);
					// For providers 3 "A" and 5 "B" this builds "3|A,5|B," before the last comma
					// is cut off; with no providers the result is an empty string.
					feeders.Append(goodsProvider.ID.ToString()+"|"+goodsProvider.RealName+",");
				}
			}
			string fedders = feeders.ToString();
			if(fedders == null || fedders.Length == 0) return fedders;
			return fedders.Substring(0,fedders.Length-1);
		}
		#endregion
		#region 事件代码

		private void pg_ChangePageClick(object sender, CommandEventArgs e)
		{	
			dataGrid.CurrentPageIndex = Convert.ToInt32(e.CommandArgument);
            LoadData();
		}

		private void pg_SelectedChangePage(object sender, EventArgs e)
	    {
			dataGrid.CurrentPageIndex = Convert.ToInt32(((DropDownList)sender).SelectedValue);
            LoadData();
	    }	
		#endregion
		
		#region 自定义方法
		
		/// <summary>
		/// 加载本页数据
		/// </summary>

		private void LoadData()
		{
           // 获取参数  
			if(Utils.IsDate(RequestTime1.Text) && Utils.IsDate(RequestTime2.Text))
			{			
				of.SearchStartDate = RequestTime1.Text;
				of.SearchEndDate = RequestTime2.Text;			
			}
  
			dt = of.GetCarriersHistoryInfo(feederID,startTime,endTime);

			// 绑定到Grid
			if (dt != null)
			{
                dataGrid.DataKeyField = "FeederID";
				dataGrid.DataSource = dt;
				Session["OrderListPageSize"]=countList.SelectedValue;
				// PageSize is set before Utils.GetCurrentPage receives the grid, so the page index
				// is worked out with the size chosen on this request.
				dataGrid.PageSize = Convert.ToInt32(countList.SelectedValue);
				dataGrid.CurrentPageIndex = Utils.GetCurrentPage(dataGrid, dt);
				dataGrid.DataBind();
			}
			else
			{
				// When the query returns null the grid is not rebound and only this message is
				// shown.
				errorMessage.Visible = true;
				errorMessage.Text = "没有您要的数据！";
			}
			
		}
		
		
		/// <summary>
		/// 加载JavaScript代码
		/// </summary>
		
		private void LoadScript()
		{
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			sb.Append("<script>var con = new Array();");
			// feederID is an int, so it is written into the script without encoding.
			sb.Append("con['feederID'] = '"+feederID+"';");
			// Names go into a single-quoted script string, so special characters are escaped.
			sb.Append("con['feederString'] = '"+HttpUtility.JavaScriptStringEncode(getFeederString())+"';");
			sb.Append("</script>");
			// Registering under the key "con" adds the script once per page.
			this.RegisterStartupScript("con",sb.ToString());
		}

		/// <summary>
		/// 检测管理员是否有本栏目的权限
		/// </summary>		
		private void IsHaveAuth()
		{			
			CheckAuth(AuthorityName.All);				
		}
		
		#endregion

		private void dataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			dataGrid.CurrentPageIndex = e.NewPageIndex;
			// Moving to another page also leaves any row edit mode.
			dataGrid.EditItemIndex = -1;
			LoadData();
		}

		private void dataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{
				DataRowView drv = (DataRowView)e.Item.DataItem;		
				HyperLink hk = (HyperLink)e.Item.FindControl("OrderLink");
				if(hk!= null)
				{
					// Both links take the feeder and time from the rendered text of the first two
					// cells: with "12" and T there, this gives
					// AdminCarrierTotal.aspx?op=1&FeederID=12&RequestTime=T.
					hk.NavigateUrl ="AdminCarrierTotal.aspx?op=1&FeederID="+e.Item.Cells[0].Text+"&RequestTime="+e.Item.Cells[1].Text;
				}
				hk = (HyperLink)e.Item.FindControl("DownLoadLink");
				if(hk != null)
				{
					hk.NavigateUrl ="AdminDownLoadCarrier.aspx?op=1&FeederID="+e.Item.Cells[0].Text+"&RequestTime="+e.Item.Cells[1].Text;
				}
			}		
		}
	}
}
