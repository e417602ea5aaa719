/*
 * Shows an admin report of goods sold over a chosen year, month or day, as a grid with one
 * horizontal bar per product. Page_Load reads the filter from the query string and echoes it into
 * a client script array. LoadData then fetches the rows, sums quantities and amounts, and fixes a
 * pixel scale from the largest value. The scale and totals live in instance fields, so
 * dataGrid_ItemDataBound can size each bar only because LoadData fills them before it calls
 * DataBind. The method flag makes bars follow quantity when it is 0 and amount for any other
 * value.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
namespace TalleLor.Web.Admin
{
    /// <summary>
    /// AdminGoodsTotal 的摘要说明。
    /// </summary>
    public class AdminGoodsTotal : Components.WebBase.CalveLiaAdminPage
    {
        protected int GoodsYear;
        protected int GoodsDay;
        protected int GoodsMonth;
        protected int countList;
        protected int method;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.DataGrid dataGrid;
        protected System.Web.UI.WebControls.Label errorMessage;
        /// <summary>
        /// Running totals and bar scale, filled by LoadData before binding and read per row during
        /// ItemDataBound; each new page instance starts them at zero and percent at 1.
        /// </summary>
        int GoodsSum = 0;
        float maxValue = 0;
        float percent = 1;
        float orderGoodsMoney = 0;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //取得页面请求的内容
            InitQueryString();
            //加载控件显示的JavaScript代码
            LoadScript();
            //加载数据并绑定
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
            // Runs after base initialisation and before Page_Load, so the OrderInfo permission is
            // checked before any query value is read or data is loaded.
            IsHaveAuth();
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dataGrid_ItemDataBound);
        }
        #endregion

        #region 初始化请求的年份、月份
        private void InitQueryString()
        {
            // The current month, year and day, 10 rows and method 0 are passed as the defaults; a
            // month or year of 0 selects a wider period in getHeaderText.
            GoodsMonth = Utils.GetID(Request.QueryString["GoodsMonth"], DateTime.Now.Month);
            GoodsYear = Utils.GetID(Request.QueryString["GoodsYear"], DateTime.Now.Year);
            GoodsDay = Utils.GetID(Request.QueryString["GoodsDay"], DateTime.Now.Day);
            countList= Utils.GetID(Request.QueryString["countList"], 10);
            method= Utils.GetID(Request.QueryString["method"], 0);
        }
        #endregion

        #region 加载控件显示的JavaScript代码

        private void LoadScript()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script>var con = new Array();\n");
            sb.Append("con['GoodsYear'] = '" + GoodsYear + "';");
            sb.Append("con['GoodsMonth'] = '" + GoodsMonth + "';");
            sb.Append("con['countList'] = '" + countList  + "';");
            sb.Append("con['GoodsDay'] = '" + GoodsDay + "';");
            sb.Append("con['method'] = '" + method + "';");
            sb.Append("</script>");
            // The values are ints, so each quoted string holds only digits and an optional minus
            // sign.
            RegisterStartupScript("con", sb.ToString());
        }
        #endregion

        #region 返回表标题
        //获取表标题
        private string getHeaderText()
        {
            string header;
            //绑定年或月具体当月
            if (GoodsMonth == 0)
            {
                if (GoodsYear == 0)
                {
                    header = "总统计表";
                }
                else
                {
                    header = GoodsYear.ToString() + "年统计表";
                }

            }
            else
            {
                if (GoodsDay == 0)
                {
                    header = GoodsYear.ToString() + "年" + GoodsMonth.ToString() + "月统计表";
                }
                else
                {
                    header = GoodsYear.ToString() + "年" + GoodsMonth.ToString() + "月" + GoodsDay.ToString() + "日统计表";
                }
            }
            // The trailing separator is followed by the money and quantity totals that LoadData
            // appends.
            header += " - ";
            return header;
        }
        #endregion

        #region 判断管理员权限
        //判断管理员权限
        private void IsHaveAuth()
        {
            CheckAuth(AuthorityName.OrderInfo);
        }
        #endregion

        #region 加载并绑定数据
        private void LoadData()
        {
            OrderForm order = new OrderForm();
            DataTable dt = order.GetGoodsCount(countList, GoodsYear, GoodsMonth, GoodsDay);
            if (dt != null)
            {
                //计算总出货量等
                foreach (DataRow dr in dt.Rows)
                {
                    float temp = Convert.ToSingle(dr["orderGoodsCount"]);
                    // Quantities are truncated to int for the total; temp then switches to the
                    // amount when method is not 0, so maxValue tracks whichever measure the bars
                    // use, while the amount total is summed either way.
                    GoodsSum = GoodsSum + (int)temp;
                    if (method != 0)
                        temp = Convert.ToSingle(dr["orderGoodsMoney"]);
                    if (temp > maxValue)
                        maxValue = temp;
                    orderGoodsMoney = orderGoodsMoney + Convert.ToSingle(dr["orderGoodsMoney"]);
                }

                //计算商品显示比列
                if (maxValue > 0)
                    percent = 400.0f / maxValue;
                // Set before DataBind so the header shows this request's totals; an empty but
                // non-null table still binds and shows 0 / 0.
                dataGrid.Columns[1].HeaderText = getHeaderText() + " &nbsp;(<b>成交商品金额</b> / <b>成交商品数量</b>：<font color=red>" + Utils.GetMoneyString(Convert.ToDecimal(orderGoodsMoney)) + "</font> / <font color=red>" + GoodsSum + "</font>)";

                //绑定数据
                dataGrid.DataSource = dt;
                dataGrid.DataBind();
            }
            else
            {
                errorMessage.Visible = true;
                errorMessage.Text = "没有您要的数据！";
            }
        }

        private void dataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Header, footer and pager items carry no DataRowView, so only data rows are handled.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRowView dv = (DataRowView)e.Item.DataItem;

                //显示商品的名称
                string GoodsName = "<A title=\"浏览该商品信息\" href=\"..\\" + UrlLink.GetProductLink(dv["GoodsID"].ToString()) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dv["GoodsName"].ToString()) + "</A>";
                e.Item.Cells[0].Text = GoodsName;

                //绑定柱型图
                float temp = Convert.ToInt32(dv["orderGoodsCount"]);
                float temp1 = temp;
                if (method != 0)
                    temp1 = Convert.ToSingle(dv["orderGoodsMoney"]);
                System.Web.UI.WebControls.Image img = (System.Web.UI.WebControls.Image)e.Item.Cells[1].FindControl("img");
                if (img != null)
                {
                    // Uses the same measure chosen in LoadData; the +3 keeps a visible bar for
                    // zero rows. With percent 5 and a value of 20 the width is 103.
                    img.Width = Convert.ToInt32(temp1 * percent) + 3;
                }

                //显示本月出货量的数量
                LiteralControl GoodCount = new LiteralControl();
                GoodCount.Text = temp.ToString();
                // A zero quantity shows just "0"; otherwise the cell reads (amount / quantity).
                if (temp != 0)
                {
                    float temp2 = Convert.ToSingle(dv["orderGoodsMoney"]);
                    GoodCount.Text = "(" + Utils.GetMoneyString(Convert.ToDecimal(temp2)) + " / " + temp  + ")";
                }
                e.Item.Cells[1].Controls.Add(GoodCount);
            }
        }
        #endregion
    }
}
