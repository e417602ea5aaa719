/*
 * Represents one delivery method and computes its shipping charge. Its data comes either from a
 * host-scoped cache of the full method table or directly from Provider, depending on the cache
 * setting that CheckCache reads in every constructor. InitData copies one row into the fields and
 * sets haveError when the row is null. SendMethodSum reloads a method and prices an order from the
 * SumTotal and SumWeight values in the consignee cookie: a flat fee or a weight-based fee, then
 * free-shipping tiers. Every write operation removes the cached table first, so the next read
 * rebuilds it from Provider.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Components.Utility;
using TalleLor.Components.Configs;

/// <summary>
/// 配送方式
/// </summary>
namespace TalleLor.Components.Business
{
    public class SendMethod : DbBaseClass
    {
        /// <summary>
        /// Fields mirror the columns read in InitData; the ones from releaseType to minOrderMoney3
        /// drive the free-shipping tiers in SendMethodSum.
        /// </summary>
        private int sendMethodid = 0;             //配送方式ID
        private string sendMethodName = String.Empty;    //配送方式名称
        private decimal sendMethodMoney = 0;      //配送费用
        private string methodArea = String.Empty;        //配送区域
        private int sendMethodType = 1;           //配送方式类型
        private bool isDefault = false;           //是否默认
        /// <summary>
        /// Starts as true for a new instance and is overwritten from the row's isDisabled column
        /// when data is loaded.
        /// </summary>
        private bool isDisabled = true;           //是否可用
        private int orders = 0;               //排序
        private bool releaseType = false;         //是否配送免费
        private decimal minOrderMoney1 = 0;       //最低费用1
        private decimal releaseCharge = 0;        //免费金额
        private decimal minOrderMoney2 = 0;       //最低费用2
        private decimal maxCharge = 0;            //最高费用
        private decimal minOrderMoney3 = 0;       //最低费用3
        /// <summary>
        /// Cookie name under which SendMethodSum finds the order's SumTotal and SumWeight values.
        /// </summary>
        private string consigneeName = "Consignee";      //收货人cookie名称
        /// <summary>
        /// The host name prefix gives each host its own cached table under a separate key.
        /// </summary>
        private readonly string dataSendMethod = Utils.GetHostName() + "_" + "dataSendMethod";    //缓存配送方式的键值

        /// <summary>
        /// Only reads the cache setting; the fields keep their defaults until values are set or
        /// loaded.
        /// </summary>
        public SendMethod()
        {
            CheckCache();
        }

        /// <summary>
        /// CheckCache must run first, because isCache chooses between a lookup in the cached table
        /// and a direct Provider query.
        /// </summary>
        public SendMethod(int id)
        {
            CheckCache();
            this.sendMethodid = id;
            if (isCache)
            {
                dataTable = GetSendMethodFromCache();
                if (dataTable != null)
                {
                    // Filters the cached table by SendMethodID; only the first match is used, and
                    // no match leaves dataRow null.
                    dataRows = dataTable.Select("SendMethodID=" + id);
                    if (dataRows.Length > 0)
                        dataRow = dataRows[0];
                    else
                        dataRow = null;
                }
                else
                    dataRow = null;
            }
            else
            {
                dataRow = Provider.GetSendMethod(id);
            }

            // A null row leaves the defaults in place and sets haveError instead of throwing.
            InitData(dataRow);
        }

        #region 公有属性

        /// <summary>
        /// 配送方式ID
        /// </summary>
        public int ID
        {
            set { this.sendMethodid = value; }
            get { return this.sendMethodid; }
        }

        /// <summary>
        /// 配送方式名称
        /// </summary>
        public string Name
        {
            set { this.sendMethodName = value; }
            get { return this.sendMethodName; }
        }

        /// <summary>
        /// 配送费用
        /// </summary>
        public decimal Money
        {
            set { this.sendMethodMoney = value; }
            get { return this.sendMethodMoney; }
        }

        /// <summary>
        /// 配送区域
        /// </summary>
        public string Area
        {
            set { this.methodArea = value; }
            get { return this.methodArea; }
        }

        /// <summary>
        /// 配送方式类型
        /// </summary>
        public int Type
        {
            set { this.sendMethodType = value; }
            get { return this.sendMethodType; }
        }

        /// <summary>
        /// 是否为默认配送方式
        /// </summary>
        public bool IsDefault
        {
            set { this.isDefault = value; }
            get { return this.isDefault; }
        }

        /// <summary>
        /// 是否可用 
        /// </summary>
        public bool IsDisabled
        {
            set { this.isDisabled = value; }
            get { return this.isDisabled; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int Orders
        {
            set { this.orders = value; }
            get { return this.orders; }
        }

        /// <summary>
        /// 是否配送可免费
        /// </summary>
        public bool ReleaseType
        {
            set { this.releaseType = value; }
            get { return this.releaseType; }
        }

        /// <summary>
        /// 每满额享受免费1
        /// </summary>
        public decimal MinOrderMoney1
        {
            set { this.minOrderMoney1 = value; }
            get { return this.minOrderMoney1; }
        }

        /// <summary>
        /// 免费金额1
        /// </summary>
        public decimal ReleaseCharge
        {
            set { this.releaseCharge = value; }
            get { return this.releaseCharge; }
        }

        /// <summary>
        /// 最低费用2       
        /// </summary>
        public decimal MinOrderMoney2
        {
            set { this.minOrderMoney2 = value; }
            get { return this.minOrderMoney2; }
        }

        /// <summary>
        /// 最高费用
        /// </summary>
        public decimal MaxCharge
        {
            set { this.maxCharge = value; }
            get { return this.maxCharge; }
        }

        /// <summary>
        /// 最低费用3
        /// </summary>
        public decimal MinOrderMoney3
        {
            set { this.minOrderMoney3 = value; }
            get { return this.minOrderMoney3; }
        }



        #endregion

        /// <summary>
        /// 初始化配送方式数据
        /// </summary>
        private void InitData(DataRow dr)
        {
            // Reads the columns by name; Convert throws on DBNull or a missing column, so every
            // listed column must hold a value.
            if (dr != null)
            {
                this.sendMethodid = Convert.ToInt32(dr["sendMethodid"]);
                this.sendMethodName = dr["sendMethodName"].ToString();
                this.sendMethodMoney = Convert.ToDecimal(dr["sendMethodMoney"]);
                this.methodArea = dr["sendMethodArea"].ToString();
                this.sendMethodType = Convert.ToInt32(dr["sendMethodType"]);
                this.isDefault = Convert.ToBoolean(dr["isDefault"]);
                this.isDisabled = Convert.ToBoolean(dr["isDisabled"]);
                this.orders = Convert.ToInt32(dr["orders"]);
                this.releaseType = Convert.ToBoolean(dr["releaseType"]);
                this.minOrderMoney1 = Convert.ToDecimal(dr["minOrderMoney1"]);
                this.releaseCharge = Convert.ToDecimal(dr["releaseCharge"]);
                this.minOrderMoney2 = Convert.ToDecimal(dr["minOrderMoney2"]);
                this.maxCharge = Convert.ToDecimal(dr["maxCharge"]);
                this.minOrderMoney3 = Convert.ToDecimal(dr["minOrderMoney3"]);
            }
            else
            {
                haveError = true;
            }
        }

        /// <summary>
        /// 计算配送费用
        /// </summary>
        /// <param name="id">配送方式ID</param>
        public decimal SendMethodSum(int id)
        {
            // Reloads the method for id straight from Provider, bypassing the cache and
            // overwriting any field values already set on this instance.
            InitData(Provider.GetSendMethod(id));

            decimal money;

            //累计总额
            decimal sum = Convert.ToDecimal(Cookie.GetCookie(consigneeName, "SumTotal"));

            // Type 0 charges the flat Money; any other type is priced by weight through
            // SendMethodCustom.
            if (this.sendMethodType == 0)
            {
                money = this.Money;
            }
            else
            {
                SendMethodCustom smc = new SendMethodCustom(this.sendMethodid);
                //累计重量
                float weight = Convert.ToSingle(Cookie.GetCookie(consigneeName, "SumWeight"));

                if (weight > smc.Weight)
                {
                    // Extra units are (weight − base weight) / Unit plus 0.5, truncated to an int.
                    // Example: weight 7, base 2, Unit 2 gives 3.0 and 3 units; with base Money 10
                    // and PerUnit 3 the charge is 19.
                    money = smc.Money + ((decimal)(int)((weight - smc.Weight) / smc.Unit + 0.5) * smc.PerUnit);
                }
                else
                {
                    money = smc.Money;
                }

                // The weight-based charge is capped at the custom MaxMoney before any
                // free-shipping tier applies.
                if (money > smc.MaxMoney)
                {
                    money = smc.MaxMoney;
                }
            }

            // Tiers are checked from highest to lowest and only the first match applies. Example:
            // total 150, tier thresholds 300/200/100, ReleaseCharge 8, charge 19 gives 11. A
            // threshold of 0 matches any non-negative total.
            if (ReleaseType)
            {
                //满足最低配送金额3
                if (sum >= this.minOrderMoney3)
                {
                    money = 0;
                }
                //满足最低配送金额2
                else if (sum >= this.minOrderMoney2 && money <= this.maxCharge)
                {
                    money = 0;
                }
                //满足最低配送金额1
                else if (sum >= this.minOrderMoney1)
                {
                    if (money <= releaseCharge)
                    {
                        money = 0;
                    }
                    else
                    {
                        money -= releaseCharge;
                    }
                }
            }
            return money;
        }

        /// <summary>
        /// 切换配送方式
        /// </summary>
        public void SwitchSendMethod(string commandName)
        {
            // Removes the cached table before the Provider write so the next read loads fresh
            // data; the insert, update and delete methods below follow the same order.
            MoveCache();
            Provider.SwitchSendMethod(this, commandName);
        }

        #region 添加配送方式
        /// <summary>
        /// 添加配送方式
        /// </summary>
        public bool Insert(SendMethodCustom smc)
        {
            MoveCache();
            return Provider.SendMethodInsert(this, smc);
        }
        #endregion

        #region 修改配送方式
        /// <summary>
        /// 修改配送方式
        /// </summary>
        public bool Update(SendMethodCustom smc)
        {
            MoveCache();
            return Provider.SendMethodUpdate(this, smc);
        }
        #endregion

        #region 修改配送方 
        /// <summary>
        /// 修改配送方 
        /// </summary>
        public bool Update()
        {
            MoveCache();
            return Provider.SendMethodUpdate(this);
        }
        #endregion

        #region 删除配送方式 
        /// <summary>
        /// 删除配送方式
        /// </summary>
        public bool Delete()
        {
            MoveCache();
            return Provider.SendMethodDelete(this);
        }
        #endregion

        #region 得到配送方式列表
        /// <summary>
        /// 得到配送方式列表
        /// </summary>
        public DataTable GetSendMethod()
        {
            // Takes the cached table when caching is on, otherwise a fresh Provider result.
            if (isCache)
            {
                dataTable = GetSendMethodFromCache();
            }
            else
            {
                dataTable = Provider.GetSendMethod();
            }

            if (dataTable != null)
            {
                // Sorting the DefaultView does not reorder Rows, so callers must bind to
                // DefaultView to see the Orders order; when caching is on, the view belongs to the
                // shared cached table.
                dataTable.DefaultView.Sort = "Orders Asc";
            }

            return dataTable;
        }
        /// <summary>
        /// 得到配送方式列表
        /// </summary>
        public DataTable GetSendMethod(bool state)
        {

            // Always goes through the cache helper, whatever isCache says.
            dataTable = GetSendMethodFromCache();

            if (dataTable != null)
            {
                // Works on a copy so the filter and the descending sort do not change the view of
                // the shared cached table.
                dataTable = dataTable.Copy();
                if (state)
                {
                    dataTable.DefaultView.RowFilter = "IsDisabled = true";
                }
                else
                {
                    dataTable.DefaultView.RowFilter = "IsDisabled = false";
                }
                dataTable.DefaultView.Sort = "Orders DESC";
            }
            return dataTable;
        }

        /// <summary>
        /// 从缓存中取得配送方式列表
        /// </summary>
        private DataTable GetSendMethodFromCache()
        {
            // On a cache miss, loads from Provider and stores the table only when it is non-null,
            // so a null result is queried again on the next call.
            dataCache = Cache.GetCache(dataSendMethod);

            if (dataCache == null)
            {
                dataTable = Provider.GetSendMethod();
                if (dataTable != null)
                {
                    Cache.AddCache(dataSendMethod, dataTable);
                }
            }
            else
            {
                dataTable = (DataTable)dataCache;
            }
            return dataTable;
        }
        #endregion

        /// <summary>
        /// 更新缓存
        /// </summary>
        private void MoveCache()
        {
            // Does nothing when caching is off, since reads then already go to Provider directly.
            if (this.isCache)
                Cache.RemoveCache(dataSendMethod);
        }

        /// <summary>
        /// 检查缓存设置
        /// </summary>
        private void CheckCache()
        {
            // Sets isCache from the SendMethod entry of the cache configuration; the constructors,
            // GetSendMethod() and MoveCache all depend on it.
            CacheConfig cc = new CacheConfig();
            this.isCache = cc.CheckCache(CacheConfigNames.SendMethod.ToString());
        }

    }
}
