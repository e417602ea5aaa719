/*
 * Holds one shop order and saves it through Provider, plus helpers for order statistics, carrier
 * queries and order notification mail. The constructors fetch a row by id or number and pass it to
 * InitData. InitData copies the row into fields and, when a stored OrderKey is present, hashes the
 * loaded number, state and IsSuccess again and drops the state to 0 if the hashes differ. Update
 * and Insert compute that key before saving, so the three must stay in step. For a shipped order,
 * GetOrderFormGoods adjusts stock, clears the goods cache, queues the customer mail and sends
 * low-stock alerts.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using TalleLor.Components.Utility;
namespace TalleLor.Components.Business
{
    /// <summary>
    /// 订单类
    /// </summary>
    public class OrderForm : DbBaseClass
    {
        #region 定义变量
        private int orderFormID = 0;
        private string orderFormNum = string.Empty;
        private int userID = 0;
        private string userName = string.Empty;
        private decimal goodsMoney = Convert.ToDecimal(0);
        private decimal sendMethodMoney = Convert.ToDecimal(0);
        private int goodsCount = 0;
        /// <summary>
        /// Defaults to 1, so a freshly built order is not in state 0. SelectOrderForm treats any
        /// non-zero state as a search filter.
        /// </summary>
        private int state = 1;
        private string sendMethodName = string.Empty;
        private string payMentName = string.Empty;
        private bool needInvoice = false;
        private string invoiceTitle = string.Empty;
        private string remark = string.Empty;
        private string cName = string.Empty;
        private string cAddress = string.Empty;
        private string cEmail = string.Empty;
        private string cZipCode = string.Empty;
        private string cTelephone = string.Empty;
        private string payMentType = string.Empty;
        /// <summary>
        /// Delivery status code that also feeds the OrderKey hash, together with the number and the
        /// state.
        /// </summary>
        private int isSuccess = 0;
        /// <summary>
        /// These three totals are filled only by InitCount and are read back through read-only
        /// properties.
        /// </summary>
        private int succOrderCount = 0;
        private int succGoodsCount = 0;
        private float succOrderPrice = 0;
        /// <summary>
        /// Holds the construction time unless InitData overwrites it from the JoinDate column.
        /// </summary>
        private DateTime joinDate = DateTime.Now;
        /// <summary>
        /// Empty until InitData reads a stored key or Update or Insert computes one. An empty key
        /// disables the tamper check in InitData.
        /// </summary>
        private string orderKey = String.Empty;
        /// <summary>
        /// Cache key that is removed after stock changes, so the cached goods data is rebuilt on
        /// the next read.
        /// </summary>
        private string dataGoods = "dataGoods";
        private int gcID = 0;
        private decimal usedGCMoney = Convert.ToDecimal(0);
        /// <summary>
        /// Both stay null until they are set. SelectOrderForm filters by date only when both are
        /// non-null.
        /// </summary>
        private string searchStartDate;
        private string searchEndDate;

        #endregion

        #region 订单状态
        public static string[] OrderStates
        {
            get
            {
                return new string[5];
            }
        }
        /// <summary>
        /// Splits the current language's pipe-separated list. Each call builds a new array, so a
        /// caller can change the result without affecting later calls.
        /// </summary>
        public static string[] OnlinePayStates
        {
            get
            {
                string states = TalleLor.Components.Utility.SkinLanguage.StageLanguage.Current.OnlinePayStates;
                return states.Split('|');
            }
        }
        public static string[] OrderStates1
        {
            get
            {
                string states = TalleLor.Components.Utility.SkinLanguage.StageLanguage.Current.OrderState;
                string[] items = states.Split('|');
                // Blanks only the first label. The remaining indexes still line up with
                // OrderStates2.
                items[0] = "";
                return items;
            }
        }
        public static string[] OrderStates2
        {
            get
            {
                string states = TalleLor.Components.Utility.SkinLanguage.StageLanguage.Current.OrderState;
                return states.Split('|');
            }
        }
        /// <summary>
        /// Fixed labels: index 0 means all, then unconfirmed, awaiting payment, paid, shipped and
        /// cancelled. Index 4 is therefore the shipped state that GetOrderFormGoods acts on.
        /// </summary>
        public static string[] OrderStates3
        {
            get
            {
                string states = "全部|未 确 认|等待付款|已 付 款|已 发 货|已 取 消";
                return states.Split('|');
            }
        }
        /// <summary>
        /// Same labels as OrderStates3, except that index 0 reads as a status error. That is the
        /// value InitData assigns when the OrderKey check fails.
        /// </summary>
        public static string[] OrderStates4
        {
            get
            {
                string states = "状态错误|未 确 认|等待付款|已 付 款|已 发 货|已 取 消";
                return states.Split('|');
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderForm()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">id编号</param>
        public OrderForm(int id)
        {
            // Kept when the lookup returns no row. Otherwise InitData overwrites it with the
            // stored id.
            orderFormID = id;
            this.InitData(Provider.GetOrderForm(id));
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">编号</param>
        public OrderForm(string id)
        {
            // Assigned directly, so the Number setter's GetReplacedSqlString call does not run
            // here.
            orderFormNum = id;
            this.InitData(Provider.GetOrderForm(id));
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_dr">数据行</param>
        public OrderForm(DataRow _dr)
        {
            InitData(_dr);
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="dr">数据行</param>
        public void InitData(DataRow dr)
        {
            // A null row sets the haveError flag and leaves every field at its previous value.
            if (dr != null)
            {
                // Columns are copied straight into fields, so the string filtering in the property
                // setters is not applied to loaded data.
                this.orderFormID = Convert.ToInt32(dr["OrderFormID"]);
                this.orderFormNum = dr["OrderFormNum"].ToString();
                this.userID = Convert.ToInt32(dr["userid"]);
                this.userName = dr["userName"].ToString();
                this.goodsMoney = Convert.ToDecimal(dr["GoodsMoney"]);
                this.sendMethodMoney = Convert.ToDecimal(dr["SendMethodMoney"]);
                this.goodsCount = Convert.ToInt32(dr["GoodsCount"]);
                this.state = Convert.ToInt32(dr["state"]);
                this.sendMethodName = dr["SendMethodName"].ToString();
                this.payMentName = dr["PayMentName"].ToString();
                this.needInvoice = Convert.ToBoolean(dr["NeedInvoice"]);
                this.invoiceTitle = dr["InvoiceTitle"].ToString();
                this.remark = dr["Remark"].ToString();
                this.cName = dr["CName"].ToString();
                this.cAddress = dr["CAddress"].ToString();
                this.cEmail = dr["CEmail"].ToString();
                this.cZipCode = dr["CZipCode"].ToString();
                this.cTelephone = dr["CTelephone"].ToString();
                this.isSuccess = Convert.ToInt32(dr["IsSuccess"]);
                this.joinDate = Convert.ToDateTime(dr["JoinDate"]);
                this.payMentType = dr["PayMentType"].ToString();
                this.gcID = Utils.GetID(dr["GCID"]);
                this.usedGCMoney = Convert.ToDecimal(dr["UsedGCMoney"]);
                this.orderKey = dr["OrderKey"].ToString();
                #region 防止手工更改数据库订单信息
                // This check must run after the number, state and IsSuccess are loaded, because
                // OrderNewKey hashes the current field values. An empty stored key skips the check
                // entirely.
                if (orderKey != "")
                {
                    // Example: a row saved with state 3 stores the hash of its number, 3 and
                    // IsSuccess. If the state column is later edited to 4, the recomputed hash
                    // uses 4, no longer matches, and state is forced to 0.
                    if (orderKey != OrderNewKey)
                    {
                        state = 0;
                    }
                }
                #endregion
            }
            else
            {
                this.haveError = true;
            }
        }
        #endregion

        #region 绑定数据到下拉菜单
        /// <summary>
        /// Adds one item per OrderStates2 label, using the list index as the item value, so value i
        /// pairs with label i. Items already in the list are kept.
        /// </summary>
        public static void BindDropDownList(DropDownList dr)
        {
            ListItem li;
            string[] states = OrderStates2;
            for (int i = 0; i < states.Length; i++)
            {
                li = new ListItem(states[i], i.ToString());
                dr.Items.Add(li);
            }
            dr.DataBind();
        }
        #endregion

        public DataTable GetSaleGoodsCount(int _year, int _month, int _day)
        {
            return null;
        }
        /// <summary>
        /// 获取已经完成的订单
        /// </summary>
        public static int GetOrderSuccessCount()
        {
            return 10;
        }
        /// <summary>
        /// 获取订单总金额
        /// </summary>
        public static float GetOrderPrice()
        {
            return 10;
        }
        /// <summary>
        /// 初始化统计数据
        /// </summary>
        public void InitCount()
        {
            // Each total keeps its current value (0 on a fresh object) when the provider returns
            // DBNull for that column.
            DataRow dr = Provider.GetOrderCount();
            if (dr["CountSucc"] != DBNull.Value)
                this.succOrderCount = Convert.ToInt32(dr["CountSucc"]);
            if (dr["CountPrice"] != DBNull.Value)
                this.succOrderPrice = Convert.ToSingle(dr["CountPrice"]);
            if (dr["CountGoods"] != DBNull.Value)
                this.succGoodsCount = Convert.ToInt32(dr["CountGoods"]);
        }
        /// <summary>
        /// 根据订单状态更新商品库存
        /// </summary>
        /// <param name="of"></param>
        public void GetOrderFormGoods(OrderForm of)
        {
            // Only state 4 triggers the stock updates and mail. Any other state makes this method
            // do nothing.
            if (of.State == 4)
            {
                dataTable = Provider.GetOrderFormDetail(of.Number);
                if (dataTable != null)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        // Calls the provider once per detail row, passing that row's goods id and
                        // ordered count.
                        Provider.UpdateGoodsCountForOrderForm(Convert.ToInt32(dataTable.Rows[i]["GoodsID"]), Convert.ToInt32(dataTable.Rows[i]["GoodsCount"]));
                    }
                    // Removed after the loop so that later reads rebuild the goods data from the
                    // database.
                    TalleLor.Components.Utility.Cache.RemoveCache(this.dataGoods);
                }
                // Sits outside the null check, so the shipment mail is queued even when no detail
                // rows were found.
                OrderSuccessEmail(of);
                // Receives the detail table just loaded and lists the products whose stock has
                // fallen below their alert threshold.
                Stockpile(of, dataTable);
                // Refreshes the goods counts and clears the goods cache a second time.
                this.InitGoodsCount();

            }
        }

        /// <summary>
        /// Builds the HTML table that order mails embed through the $OrderInfo$ placeholder. It
        /// queries by this order's number and replaces the shared dataTable field.
        /// </summary>
        public string GetOrderInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table cellSpacing=\"0\"  border=\"1\"><tr><td>商品名称</td><td>会员价格</td><td>数量</td><td>金额</td></tr>");
            dataTable = Provider.GetOrderFormDetail(orderFormNum);
            // A null detail table leaves only the header row and the closing tag.
            if (dataTable != null)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    // Goods names are HTML-encoded. The amount is member price times quantity
                    // before Utils.GetMoneyString formats it, e.g. 12.50 × 3 = 37.50.
                    sb.Append(string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>",
                        System.Web.HttpUtility.HtmlEncode(dr["GoodsName"].ToString()), Utils.GetMoneyString(dr["MemberPrice"].ToString()), dr["GoodsCount"], Utils.GetMoneyString(Convert.ToDecimal(dr["MemberPrice"]) * Convert.ToInt32(dr["GoodsCount"])).ToString()));
                }
            }
            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Queues the consignment mail only when that template is enabled.
        /// </summary>
        private void OrderSuccessEmail(OrderForm of)
        {
            EmailFormat myEmail = new EmailFormat(EmailTypes.Consignment);
            if (myEmail.IsSend)
            {
                TalleLor.Components.Configs.OtherConfig of1 = new TalleLor.Components.Configs.OtherConfig();
                TalleLor.Components.Configs.BasicConfig ofa = new TalleLor.Components.Configs.BasicConfig();
                MailQueue ofc = new MailQueue();
                ofc.FromAddress = of1.SmtpAccount;
                ofc.FromName = ofa.ShopName;
                ofc.ToName = of.CName;
                // Uses the order's UserName as the address when no contact email was given.
                if (of.CEmail == "") ofc.ToAddress = of.UserName;
                else ofc.ToAddress = of.CEmail;

                ofc.Subject = myEmail.EmailTitle.Replace("$ShopName$", ofa.ShopName);
                // Replaces $ShopName$, $OrderNumber$, $Money$ (goods money only, without
                // SendMethodMoney), $RealName$, $Address$ and $OrderInfo$. The text fields are
                // encoded, but GetOrderInfo's markup goes in as built.
                ofc.Body = myEmail.EmailTemplate.Replace("$ShopName$", ofa.ShopName).Replace("$OrderNumber$", System.Web.HttpUtility.HtmlEncode(of.orderFormNum)).Replace("$Money$", Utils.GetMoneyString(of.GoodsMoney)).Replace("$RealName$", System.Web.HttpUtility.HtmlEncode(of.CName)).Replace("$Address$", System.Web.HttpUtility.HtmlEncode(of.CAddress)).Replace("$OrderInfo$", of.GetOrderInfo());
                ofc.Insert();
            }
        }
        /// <summary>
        /// 订单提交成功给管理员发邮件
        /// </summary>
        /// <param name="of"></param>
        public void OrderEmail(OrderForm of)
        {
            TalleLor.Components.Configs.OtherConfig config = new TalleLor.Components.Configs.OtherConfig();
            TalleLor.Components.Configs.BasicConfig bas = new TalleLor.Components.Configs.BasicConfig();
            EmailFormat myEmail = new EmailFormat(EmailTypes.OrderCreate);
            MailQueue qu = new MailQueue();
            // Only the customer copy depends on IsSend. The shop notice below is queued in every
            // case.
            if (myEmail.IsSend)
            {
                qu.FromAddress = config.SmtpAccount;
                qu.FromName = bas.ShopName;
                qu.ToName = of.CName;
                string userEmail;
                // Falls back to the user name in the current request's cookie, not the order's
                // UserName. The fallback therefore only fits when this runs within the customer's
                // own request.
                if (of.CEmail == "") userEmail = User.GetUserCookie(UserCookieType.mUserName);
                else userEmail = of.CEmail;
                qu.ToAddress = userEmail;
                qu.Subject = myEmail.EmailTitle.Replace("$ShopName$", bas.ShopName);
                qu.Body = myEmail.EmailTemplate.Replace("$ShopName$", bas.ShopName).Replace("$OrderNumber$", System.Web.HttpUtility.HtmlEncode(of.orderFormNum)).Replace("$Money$", Utils.GetMoneyString(of.GoodsMoney)).Replace("$RealName$", System.Web.HttpUtility.HtmlEncode(of.CName)).Replace("$Address$", System.Web.HttpUtility.HtmlEncode(of.CAddress)).Replace("$OrderInfo$", of.GetOrderInfo());
                qu.Insert();
            }
            // Refills the same MailQueue object and inserts it a second time. This notice is sent
            // from the configured SMTP account to that same account.
            qu.FromAddress = config.SmtpAccount;
            qu.FromName = "网店系统通知";
            qu.ToName = bas.ShopName;
            qu.ToAddress = config.SmtpAccount;
            qu.Subject = "订单成功通知！";
            // The order number is HTML-encoded because this body is marked as HTML just below.
            qu.Body = "您的网店有新的订单，请注意查看。<BR>订单号：" + System.Web.HttpUtility.HtmlEncode(of.Number);
            qu.BodyFormat = System.Web.Mail.MailFormat.Html;
            qu.Insert();
        }
        /// <summary>
        /// 商品库存提醒
        /// </summary>
        /// <param name="orderForm"></param>
        /// <param name="_dataTable"></param>
        private void Stockpile(OrderForm orderForm, System.Data.DataTable _dataTable)
        {
            #region 处理库存不足的商品



            // Joins the GoodsID column into a comma-separated list, then splits it again to get
            // the id array that SearchGoods takes.
            string GoodsIDs = Utils.GetString(_dataTable, ",", "GoodsID");
            string[] goodsids = GoodsIDs.Split(',');
            System.Data.DataTable dt = Provider.SearchGoods(goodsids);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (Convert.ToBoolean(dr["GoodsAlert"]))
                    {
                        // Only products with GoodsAlert enabled are checked, and the comparison is
                        // strict. With AlertCount 5, a stock of 4 is reported but a stock of 5 is
                        // not.
                        if (Convert.ToInt32(dr["AlertCount"]) > Convert.ToInt32(dr["GoodsCount"]))
                        {
                            // Each name gets a trailing enumeration comma, and the last one stays
                            // at the end of the text placed in the alert body.
                            sb.Append(dr["GoodsName"].ToString() + "、");
                        }
                    }
                }

                // Sent only when at least one product is low.
                if (sb.Length > 0)
                    GoodsAlertEmail(sb.ToString());
            }
            #endregion
        }
        /// <summary>
        /// 商品库存不足发邮件给管理员
        /// </summary>
        /// <param name="str"></param>
        private void GoodsAlertEmail(string str)
        {
            TalleLor.Components.Configs.BasicConfig bas = new TalleLor.Components.Configs.BasicConfig();
            TalleLor.Components.Configs.OtherConfig config = new TalleLor.Components.Configs.OtherConfig();
            MailQueue qu = new MailQueue();
            qu.FromName = "网店系统通知";
            qu.FromAddress = config.SmtpAccount;
            qu.ToName = bas.ShopName;
            // The shop's own SMTP account is both sender and recipient, as in the notice at the
            // end of OrderEmail.
            qu.ToAddress = config.SmtpAccount;
            qu.Subject = "您的商品库存不足！";
            qu.Body = "您的网店的" + str + "商品出现库存不足，请您及时添加商品，以免影响您的生意！";
            qu.Insert();
        }
        /// <summary>
        /// 取得订单统计数据
        /// </summary>
        /// <param name="_state">订单状态</param>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <returns></returns>
        public DataTable GetCount(int _state, int year, int month)
        {
            return Provider.GetOrderStat(_state, year, month);
        }
        /// <summary>
        /// 取得商品统计数据
        /// </summary>
        /// <param name="_countList">1 天、2月、3年 统计</param>
        /// <returns></returns>
        public DataTable GetGoodsCount(int _countList, int _year, int _month, int _day)
        {
            return Provider.GetOrderGoodsStat(_countList, _year, _month, _day);
        }
        /// <summary>
        /// 取得订单统计数据总和
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public DataRow GetSum(int year, int month)
        {
            return Provider.GetOrderSum(year, month);
        }
        /// <summary>
        /// 初化如商品显示
        /// </summary>
        private void InitGoodsCount()
        {
            // Refreshes the goods counts in the database first, then drops the cached goods data
            // so the next read picks up the new figures.
            Provider.UpdateGoodsCount();
            TalleLor.Components.Utility.Cache.RemoveCache(this.dataGoods);
        }
        /// <summary>
        /// 修改订单
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // Recomputes the key from the current number, state and IsSuccess, so the saved row
            // passes InitData's check. If those fields are changed and saved any other way, the
            // next load resets the state to 0.
            orderKey = OrderNewKey;
            return Provider.OrderFormUpdate(this);
        }
        /// <summary>
        /// 添加订单
        /// </summary>
        /// <param name="goodsids">商品ID数组</param>
        /// <returns></returns>
        public bool Insert(string[] goodsids)
        {
            // Same key step as Update, done before the provider writes the order and its goods
            // ids.
            orderKey = OrderNewKey;
            return Provider.OrderFormInsert(this, goodsids);
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            return Provider.OrderFormDelete(this);
        }
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <returns></returns>
        public DataTable SelectOrderForm()
        {

            // && binds tighter than ||, so the dates count only as a pair. Because state defaults
            // to 1, a new OrderForm loads all orders only if State is set to 0, Number stays empty
            // and the two dates are not both set.
            if (Number != "" || state != 0 || searchStartDate != null && searchEndDate != null)
            {
                dataTable = Provider.OrderFormSearch(this);
            }
            else
            {
                dataTable = Provider.GetOrderForm();
            }
            return dataTable;
        }

        public decimal SelectOrderFormMoney(int orderState, DateTime d1, DateTime d2)
        {
            return Provider.GetOrderFormMoney(orderState, d1, d2);
        }

        /// <summary>
        /// 根据所给条件检索订单
        /// </summary>
        /// <param name="_userID">用户Id</param>
        /// <returns></returns>
        public DataTable OrderFormSearch(int _userID)
        {
            return Provider.OrderFormSearch(_userID, this);
        }
        /// <summary>
        /// 获取订单详细信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetOrderFormDetail()
        {
            return Provider.GetOrderFormDetail(Number);
        }
        /// <summary>
        /// 获取订单详细信息包括商品提供商
        /// </summary>
        /// <returns></returns>      
        public DataTable GetOrderFormDetailAndGoodsProvider()
        {
            return Provider.GetOrderFormDetailAndGoodsProvider(Number);
        }
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public DataTable GetGoods(string ids)
        {
            // Splits the comma-separated id string. An empty string yields a single empty id.
            return Provider.GetGoods(ids.Split(','));
        }
        public DataTable GetCarriersInfo(int _feederID)
        {
            return Provider.GetCarrierTotal(_feederID);
        }
        public bool SetCarriers(int _feederID)
        {
            return Provider.SetCarrierOrderForm(_feederID);
        }
        public DataTable GetCarriersHistoryInfo(int _feederID, string startTime, string endTime)
        {
            return Provider.GetCarrierHistory(_feederID, startTime, endTime);
        }
        public DataTable GetCarriersHistoryDetailInfo(int _feederID, DateTime carrierTime)
        {
            return Provider.GetCarrierHistoryDetail(_feederID, carrierTime);
        }
        /// <summary>
        /// 获取订单的编号
        /// </summary>
        public int ID
        {
            get { return this.orderFormID; }
            set { this.orderFormID = value; }
        }
        /// <summary>
        /// 订单号
        /// </summary>
        public string Number
        {
            get
            {
                return orderFormNum;
            }
            set
            {
                // Number, UserName, SendMethodName, PaymentName, InvoiceTitle, Remark and the
                // contact setters all pass through Utils.GetReplacedSqlString. PayMentType stores
                // its value as given, and the two search dates use Utils.GetFilterSql instead.
                orderFormNum = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 用户编号
        /// </summary>
        public int UserID
        {
            get
            {
                return userID;
            }
            set
            {
                userID = value;
            }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 商品金额
        /// </summary>
        public decimal GoodsMoney
        {
            get
            {
                return goodsMoney;
            }
            set
            {
                goodsMoney = value;
            }
        }
        /// <summary>
        /// 配送金额
        /// </summary>
        public decimal SendMethodMoney
        {
            get
            {
                return sendMethodMoney;
            }
            set
            {
                sendMethodMoney = value;
            }
        }
        /// <summary>
        /// 商品总数量
        /// </summary>
        public int GoodsCount
        {
            get
            {
                return goodsCount;
            }
            set
            {
                goodsCount = value;
            }
        }
        /// <summary>
        /// 订单状态
        /// </summary>
        public int State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
        /// <summary>
        /// 配送方式名称
        /// </summary>
        public string SendMethodName
        {
            get
            {
                return sendMethodName;
            }
            set
            {
                sendMethodName = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PaymentName
        {
            get
            {
                return payMentName;
            }
            set
            {
                payMentName = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 是否需要发票
        /// </summary>
        public bool NeedInvoice
        {
            get
            {
                return needInvoice;
            }
            set
            {
                needInvoice = value;
            }
        }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle
        {
            get
            {
                return invoiceTitle;
            }
            set
            {
                invoiceTitle = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get
            {
                return remark;
            }
            set
            {
                remark = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 收货人
        /// </summary>
        public string CName
        {
            get
            {
                return cName;
            }
            set
            {
                cName = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 送货地址
        /// </summary>
        public string CAddress
        {
            get
            {
                return cAddress;
            }
            set
            {
                cAddress = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string CEmail
        {
            get
            {
                return cEmail;
            }
            set
            {
                cEmail = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 邮编
        /// </summary>
        public string CZipCode
        {
            get
            {
                return cZipCode;
            }
            set
            {
                cZipCode = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string CTelephone
        {
            get
            {
                return cTelephone;
            }
            set
            {
                cTelephone = Utils.GetReplacedSqlString(value);
            }
        }
        /// <summary>
        /// 快递状态(0未发送 1已经发送 2快递中 3已经到达)
        /// </summary>
        public int IsSuccess
        {
            get
            {
                return isSuccess;
            }
            set
            {
                isSuccess = value;
            }
        }
        /// <summary>
        /// 成功的订单数量
        /// </summary>
        public int SuccOrderCount
        {
            // Zero until InitCount fills it; there is no setter.
            get
            {
                return succOrderCount;
            }
        }
        /// <summary>
        /// 成功订单商品数量
        /// </summary>
        public int SuccGoodsCount
        {
            get
            {
                return succGoodsCount;
            }
        }
        /// <summary>
        /// 成功订单价格
        /// </summary>
        public float SuccOrderPrice
        {
            get { return succOrderPrice; }
        }
        /// <summary>
        /// 加入日期
        /// </summary>
        public DateTime JoinDate
        {
            get
            {
                return joinDate;
            }
            set
            {
                joinDate = value;
            }
        }
        /// <summary>
        /// 查询开始日期
        /// </summary>
        public string SearchStartDate
        {
            get
            {
                return searchStartDate;
            }
            set
            {
                searchStartDate = Utils.GetFilterSql(value);
            }
        }
        /// <summary>
        /// 查询结束日期
        /// </summary>
        public string SearchEndDate
        {
            get
            {
                return searchEndDate;
            }
            set
            {
                searchEndDate = Utils.GetFilterSql(value);
            }
        }
        public string PayMentType
        {
            get
            {
                return payMentType;
            }
            set
            {
                payMentType = value;
            }

        }
        public int GCID
        {
            get { return gcID; }
            set { gcID = value; }
        }
        public decimal UsedGCMoney
        {
            get { return usedGCMoney; }
            set { usedGCMoney = value; }
        }
        public string OrderKey
        {
            // There is no setter, so only InitData, Update and Insert assign the key.
            get { return orderKey; }
        }
        private string OrderNewKey
        {
            // Concatenates the fixed salt, the order number, and the state and IsSuccess as
            // decimal text, then hashes the result with Utils.GetMD5. For example, number A100
            // with state 3 and IsSuccess 0 hashes the salt followed by A10030.
            get { return Utils.GetMD5("<order-key-salt>" + orderFormNum + state + isSuccess); }
        }
    }
}
