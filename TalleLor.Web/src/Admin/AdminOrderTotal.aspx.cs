/*
 * Shows an order statistics table with one horizontal bar per year, month or day, filtered by
 * order state and by the OrderFormYear and OrderFormMonth query values. Page_Load parses the query
 * into fields, writes them into a client-side con array, then loads the data from
 * OrderForm.GetCount. LoadData sums the totals and finds the largest bar value, and checkedData
 * pads missing months or days with zero rows. The ItemDataBound handler then draws each bar,
 * scaled by the shared percent field. The method value switches the bar measure between order
 * count and money.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Admin
{
    /// <summary>
    /// AdminOrderTotal 的摘要说明
    /// </summary>
    public class AdminOrderTotal : CalveLiaAdminPage
    {
        protected System.Web.UI.WebControls.Literal OrderFormCount;
        protected System.Web.UI.WebControls.Literal MonthMoney ;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DataGrid dataGrid;
        protected System.Web.UI.WebControls.Label errorMessage;
        /// <summary>
        /// Total number of orders shown in the header. Each row's Count is truncated to int before
        /// it is added.
        /// </summary>
        private int orderSum=0;
        //参数
        private int OrderFormYear;
        private int OrderFormMonth;
        private int State;
		private int method;
        /// <summary>
        /// The largest bar value and the factor that scales it to 400 pixels. percent stays at 1
        /// when every value is 0 or there are no rows.
        /// </summary>
        private float maxValue = 0;
        private float percent = 1;
        private float sendMethodMoney = 0;
        private float goodsMoney = 0;
        #region Control加载

        protected void Page_Load(object sender, System.EventArgs e)
        {
            InitQueryString();
            LoadScript();
            LoadData();
        }

        //处理URL参数
        private void InitQueryString() 
        {
            // Falls back to the current month and year. A month of 0 selects one row per month of
            // that year, and 0 for both selects one row per year.
            OrderFormMonth = Utils.GetID(Request.QueryString["OrderFormMonth"], DateTime.Now.Month);
            OrderFormYear = Utils.GetID(Request.QueryString["OrderFormYear"],DateTime.Now.Year);
			method = Utils.GetID(Request.QueryString["method"],(int)MyEnums.ShowChart.OrderCount);
            State = Utils.GetID(Request.QueryString["OrderState"],(int)MyEnums.OrderState.All);
        }

        #region OnInit事件
		#region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
            // The OrderFormManage check runs in OnInit, before Page_Load reads the query or loads
            // any orders.
            IsHaveAuth();
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            dataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dataGrid_ItemDataBound);
        }
        #endregion
        #endregion

        private void LoadScript()
        {
            StringBuilder sb = new StringBuilder();
            // Writes the parsed filter into a global array con as quoted strings, such as
            // con['OrderFormMonth'] = '7';, so that client script can read the current selection.
            sb.Append("<script>" + "var con = new Array();\n");
            sb.Append("con['OrderFormYear'] = '" + OrderFormYear + "';");
            sb.Append("con['OrderFormMonth'] = '" + OrderFormMonth + "';");
			sb.Append("con['method'] = '" + method + "';");
            sb.Append("con['OrderState'] = '" + State + "';");
            sb.Append("</script>");
            this.RegisterStartupScript("con", sb.ToString());
        }

        private void IsHaveAuth()
        {
            //需要权限
            CheckAuth(AuthorityName.OrderFormManage);
        }

        //取得头映射
        private string getHeaderText()
        {
            string str;
            // This is the same three-way choice made in checkedData and in the ItemDataBound
            // handler: all years, a single year, or a single month.
            if (OrderFormMonth == 0)
            {
                if (OrderFormYear == 0)
                {
                    str = "总统计表";
                }
                else
                {
                    str = OrderFormYear.ToString() + "年统计表";
                }
            }
            else
            {
                str = OrderFormYear.ToString() + "年" + OrderFormMonth.ToString() + "月统计表";
            }

            str += " - ";

            // A state not listed here adds no label, so the title then ends in " - ".
            switch (State)
            {
                case (int)MyEnums.OrderState.All : str += "所有订单"; break;
                case (int)MyEnums.OrderState.Ordered : str += "未确认订单"; break;
                case (int)MyEnums.OrderState.OrderedEnsure : str += "等待付款订单"; break;
                case (int)MyEnums.OrderState.Send : str += "已发货订单"; break;
                case (int)MyEnums.OrderState.Cancel : str += "取消订单"; break;
            }
            return str;
        }
        #endregion
        #region 加载数据
        private void LoadData()
        {
            OrderForm of = new OrderForm();
            DataTable dt = of.GetCount(State, OrderFormYear, OrderFormMonth);
            // A null result shows the error label instead of the grid, while an empty table still
            // binds.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    float t = Convert.ToSingle(dr["Count"]);
                    // orderSum counts orders even in money mode, because t is only replaced after
                    // this line.
                    orderSum += (int)t;

					// In money mode the bar value is the row's total amount, so maxValue becomes
					// the largest daily, monthly or yearly amount.
					if (method!=(int)MyEnums.ShowChart.OrderCount)
						t = Convert.ToSingle(dr["sendMethodMoney"]) + Convert.ToSingle(dr["goodsMoney"]);

					goodsMoney+= Convert.ToSingle(dr["GoodsMoney"]);
					sendMethodMoney+= Convert.ToSingle(dr["SendMethodMoney"]);
                    if (t > maxValue)
                    {
                        maxValue = t;
                    }
                }
                // Padding runs after maxValue is found, and the added rows are all zero, so they
                // cannot change it.
                dt = checkedData(dt);//检查


                if (maxValue > 0)
                {
                    // Scales the largest value to 400 pixels. For example, with maxValue 80,
                    // percent is 5, so a row worth 20 gets a bar of 20 × 5 + 3 = 103 pixels.
                    percent = 400 / maxValue;
                }
                string tmp="";

                // The header combines the title with the turnover (goods plus shipping) and the
                // order count.
                dataGrid.Columns[1].HeaderText = getHeaderText() + " &nbsp;(<b>成交金额</b> / <b>订单</b>：<font color=red>" +  TalleLor.Components.Utils.GetMoneyString(Convert.ToDecimal(goodsMoney+sendMethodMoney))  + "</font> / <font color=red>" + orderSum.ToString() + tmp + "</font>)";
                dataGrid.DataSource = dt;
                dataGrid.DataBind();
            }
            else
            {
                errorMessage.Visible = true;
                errorMessage.Text = "没有您要的数据！";
            }
        }

        #region 检查没有的数据
        private DataTable checkedData(DataTable dt)
        {
            // Clone copies only the schema, so gt starts empty with the same columns in the same
            // order, and the positional copies below depend on that order.
            DataTable gt = dt.Clone();
            int ismonth=0;

            // ismonth 0 keeps the rows as returned, 1 pads months 1 to 12 of one year, and 2 pads
            // the days of one month.
            if (OrderFormMonth == 0)
            {
                if (OrderFormYear == 0)
                {
                }
                else
                {
                    ismonth = 1;
                }
            }
            else
            {
                ismonth = 2;
            }

            if (ismonth == 1)
            {
                // Builds exactly twelve rows in month order, copying only the first five columns.
                // A month with no data gets the year, the month number and zeros.
                for (int i = 1; i <= 12; i++)
                {
                    DataRow dr = gt.NewRow();
                    bool re = false;
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        if (dr1["Month"].ToString() == i.ToString())
                        {
                            dr[0] = dr1[0];
                            dr[1] = dr1[1];
                            dr[2] = dr1[2];
                            dr[3] = dr1[3];
                            dr[4] = dr1[4];
                            gt.Rows.Add(dr);
                            re = true;
                            break;
                        }
                    }
                    if (re == false)
                    {
                        dr[0] = OrderFormYear;
                        dr[1] = i;
                        dr[2] = 0;
                        dr[3] = 0;
                        dr[4] = 0;
                        gt.Rows.Add(dr);
                    }
                }
            }
            else if (ismonth == 2)
            {
                // The day range ends at the largest Day present, not at the length of the month.
                // For example, data for days 3 and 7 gives rows 1 to 7, with days 1, 2, 4, 5 and 6
                // set to zero, while an empty table gives no rows.
                int j = 0;
                foreach (DataRow dr1 in dt.Rows)
                {
                    int t = Convert.ToInt32(dr1["Day"]);
                    if (t > j) j = t;
                }

                for (int i = 1; i <= j; i++)
                {
                    DataRow dr = gt.NewRow();
                    bool re = false;
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        if (dr1["Day"].ToString() == i.ToString())
                        {
                            dr[0] = dr1[0];
                            dr[1] = dr1[1];
                            dr[2] = dr1[2];
                            dr[3] = dr1[3];
                            dr[4] = dr1[4];
                            dr[5] = dr1[5];
                            gt.Rows.Add(dr);
                            re = true;
                            break;
                        }
                    }
                    if (re == false)
                    {
                        dr[0] = OrderFormYear;
                        dr[1] = OrderFormMonth;
                        dr[2] = i;
                        dr[3] = 0;
                        dr[4] = 0;
                        dr[5] = 0;
                        gt.Rows.Add(dr);
                    }
                }
            }
            else
            {
                // Per-year rows are passed through without padding.
                gt = dt;
            }

            return gt;
        }
        #endregion
        #endregion

        #region 数据绑定
        private void dataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRowView orderData = (DataRowView)e.Item.DataItem;
                string str = "";
                if (OrderFormMonth == 0)
                {
                    if (OrderFormYear == 0)
                    {
                        str = orderData["Year"].ToString() + "年";
                    }
                    else
                    {
                        str = orderData["Month"].ToString() + "月";
                    }
                }
                else
                {
                    str = orderData["Day"].ToString() + "日";
                }
                // t is the order count, and tmp is the bar measure, which becomes goods plus
                // shipping money when method is not OrderCount.
                float t = Convert.ToInt32(orderData["Count"]);
				float tmp=t;
				if (method!=(int)MyEnums.ShowChart.OrderCount)
					tmp = Convert.ToSingle(orderData["sendMethodMoney"]) + Convert.ToSingle(orderData["goodsMoney"]);
					
                e.Item.Cells[0].Text = str;

                Image itm = (Image)e.Item.Cells[1].FindControl("img");
                if (itm != null)
                {
                    // The extra 3 pixels keep a zero value visible, so widths range from 3 up to
                    // 403 for the largest value.
                    itm.Width = Convert.ToInt32(tmp * percent) + 3;
                }
                LiteralControl ltr = new LiteralControl();
                ltr.Text = t.ToString();
                // A row with no orders shows just 0, and any other row shows the formatted amount
                // and the count in parentheses.
                if (!(t == 0))
                {
					float a;
                    // This local goodsMoney hides the field of the same name, so the page totals
                    // are not touched here.
                    float goodsMoney = Convert.ToSingle(orderData["GoodsMoney"]);
					a= Convert.ToSingle(orderData["SendMethodMoney"]);
                     ltr.Text =  "(" + TalleLor.Components.Utils.GetMoneyString(Convert.ToDecimal(goodsMoney +a))  + " / " + t + ")";
                }
                e.Item.Cells[1].Controls.Add(ltr);
            }
        }
        #endregion
    }
}
