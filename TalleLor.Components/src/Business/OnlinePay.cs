/*
 * Loads one online-payment setting (account, key, state code, default flag) from Provider into
 * fields, and for a given order number builds the signed request for the payment gateway that the
 * state code selects. The constructors fetch a DataRow and InitData copies its columns; a missing
 * row sets haveError and leaves the fields at their defaults. GetOnlinePay(string) loads the
 * OrderForm and switches on the state field to KuaiQian, ZhiFuBao or WangYin. Each of these
 * computes an MD5 digest over the order amount, the account and the key, then either writes a
 * self-submitting form or redirects to Utils.PayGatewayServer. The property setters pass text
 * through Utils.GetReplacedSqlString before Update hands the object back to Provider.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using System.Web.Security;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 在线支付表
    /// </summary>
    public class OnlinePay : DbBaseClass
    {
        /// <summary>
        /// 初始化对象
        /// </summary>
        public OnlinePay()
        {
        }

        /// <summary>
        /// A negative id is flipped to positive before the lookup, so OnlinePay(-7) loads the same
        /// row as OnlinePay(7).
        /// </summary>
        public OnlinePay(int id)
        {
            if (id < 0)
                id *= -1;

            dataRow = Provider.GetOnlinePay(id);
            InitData(dataRow);
        }

        /// <summary>
        /// Looks the row up by its state string instead of by its id; a missing row takes the same
        /// haveError path in InitData.
        /// </summary>
        public OnlinePay(string _onlineState)
        {
            dataRow = Provider.GetOnlinePay(_onlineState);
            InitData(dataRow);
        }

        private int onlinePayID = 0;
        private string onlinePayName = string.Empty;
        private string onlineIntro = string.Empty;
        private string onlineAccount = string.Empty;
        private string onlinekey = string.Empty;
        private string state = string.Empty;
        private bool isDefault = false;

        #region 暂时的

        /// <summary>
        /// This is an instance buffer. KuaiQian and WangYin append their form markup to it and then
        /// write all of it to the response.
        /// </summary>
        private System.Text.StringBuilder sb = new System.Text.StringBuilder();

       /// <summary>
       /// Returns Provider's table as it is and reads no field of this instance. This is the same
       /// call that GetOnlinePay() makes.
       /// </summary>
       public DataTable SelectOnlinePay()
        {
            return Provider.GetOnlinePay();
        }

        /// <summary>
        /// Sorts R in place into ascending ordinal order and returns the same array. Ordinal
        /// comparison goes by char code, so uppercase letters sort before lowercase ones. Example:
        /// {"b=2","a=1"} gives j=0, CompareOrdinal("a=1","b=2") &lt; 0, a swap, and then
        /// {"a=1","b=2"}. An empty or one-element array comes back unchanged. ZhiFuBao uses this to
        /// order its key=value pairs before signing.
        /// </summary>
        public static string[] BubbleSort(string[] R)
        {
            for (int i = 0; i < R.Length; i++)
            {  // 外循环控制排序轮数 
                int j;
                string temp;
                bool swapped = false;
                // j walks from the second-to-last index down to i and swaps neighbours that are
                // out of order, so after pass i the smallest of R[i..] sits at index i.
                for (j = R.Length - 2; j >= i; j--)
                {
                    if (string.CompareOrdinal(R[j + 1], R[j]) < 0)//参比较的字符串1，参加比较的字符串2
                    {
                        temp = R[j + 1];
                        R[j + 1] = R[j];
                        R[j] = temp;
                        swapped = true;
                    }
                }
                // A pass with no swap means the rest is already in order, so the sort stops early.
                if (!swapped)
                {
                    break;
                }
            }
            return R;
        }

        /// <summary>
        /// Hashes s encoded with Utils.CurrentEncoding and returns 32 lowercase hex characters.
        /// KuaiQian and WangYin upper-case their digests; this one does not.
        /// </summary>
        public static string GetMD5(string s)
        {
            MD5 _MD5 = new MD5CryptoServiceProvider();
            byte[] _MD5Hash = _MD5.ComputeHash(Utils.CurrentEncoding.GetBytes(s));
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < _MD5Hash.Length; i++)
            {
                // ToString("x") gives a single digit for bytes below 16, so PadLeft restores the
                // width: 0x0A becomes "a" and then "0a".
                sb.Append(_MD5Hash[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        #endregion

        #region 方法

        public DataTable GetOnlinePay()
        {
            return Provider.GetOnlinePay();
        }

        /// <summary>
        /// Hands the flag to Provider and returns its table; this instance's fields are not used.
        /// </summary>
        public DataTable GetOnlinePay(bool _state)
        {
            return Provider.GetOnlinePay(_state);
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="dr"></param>
        private void InitData(DataRow dr)
        {
            // Text columns are copied with ToString, so a DBNull there becomes an empty string. A
            // DBNull in OnlinePayID or IsDefault makes Convert throw instead. IsDefault must read
            // as "True" or "False" text.
            if (dr != null)
            {
                onlinePayID = Convert.ToInt32(dr["OnlinePayID"]);
                onlinePayName = dr["OnlinePayName"].ToString();
                onlineIntro = dr["OnlineIntro"].ToString();
                onlineAccount = dr["OnlineAccount"].ToString();
                onlinekey = dr["Onlinekey"].ToString();
                state = dr["onlineState"].ToString();
                isDefault = Convert.ToBoolean(dr["IsDefault"].ToString());
            }
            else
            {
                // Fields keep their defaults, so state stays empty and GetOnlinePay(string) will
                // match no case.
                haveError = true;
            }

        }
        
        /// <summary>
        /// Needs an instance that already holds a state. A state that matches none of the three
        /// case strings writes nothing and returns normally.
        /// </summary>
        public void GetOnlinePay(string orderFormNum)
        {
            OrderForm of = new OrderForm(orderFormNum);
            switch (this.state)
            {
                case "BAFBB67BD44051894E0079E39BFBFCFD9D1DA9F4"://快钱
                    KuaiQian(of);
                    break;
                case "FB89C81A12FA4E351B09559B3EE3D414F15808D1":
                    ZhiFuBao(of);
                    break;
                case "87F7261A86DE75F6EE3184154D581EF2932D7094"://网银
                    WangYin(of);
                    break;
            }
        }


        /// <summary>
        /// 快钱
        /// </summary>
        /// <param name="of">OrderForm Class</param>
        private void KuaiQian(OrderForm of)
        {
            // The amount is goods plus shipping minus the used GC money, formatted with two
            // decimals. Example: 100 + 10 - 5.5 = 104.5, which becomes "104.50".
            string strKey;
            string url = Utils.SiteUrlAndPath;

            // The signed text carries the sum formatted as "0.00", the same as the amount field
            // below. The field order merchant_id, orderid, amount,
            // merchant_url, key decides the digest.
            strKey = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("merchant_id="
                + this.onlineAccount + "&orderid="
                + of.Number + "&amount="
                + ((of.GoodsMoney + of.SendMethodMoney) - of.UsedGCMoney).ToString("0.00") + "&merchant_url="
                + url + "OnlineReceive.aspx&key="
                + onlinekey, "md5").ToUpper();

            // The hidden fields repeat the values that were signed above, and the mac field
            // carries the upper-cased digest.
            sb.Append("<form name = 'frm'  method='post' action='" + Utils.PayGatewayServer + "webapp/receiveMerchantInfoAction.do'>");
            sb.Append("<input name='merchant_id' value='" + onlineAccount + "' type='hidden'>");
            sb.Append("<input name='orderid' value='" + of.Number + "' type='hidden'>");
            sb.Append("<input name='amount' value='" + ((of.GoodsMoney + of.SendMethodMoney) - of.UsedGCMoney).ToString("0.00") + "' type='hidden'>");
            sb.Append("<input name='currency' value='1' type='hidden'>");
            sb.Append("<input name='merchant_url' value='" + url + "OnlineReceive.aspx' type='hidden'>");
            sb.Append("<input name='pname' value='" + HttpUtility.HtmlEncode(of.CName) + "' type='hidden'>");
            sb.Append("<input name='commodity_info' value='' type='hidden'>");
            sb.Append("<input name='pemail' value='" + HttpUtility.HtmlEncode(of.CEmail) + "' type='hidden'>");
            sb.Append("<input name='merchant_param' value='' type='hidden'>");
            sb.Append("<input name='issupportDES' value='2' type='hidden'>");
            sb.Append("<input name='mac' value='" + strKey + "' type='hidden'>");
            sb.Append("</form>");
            // The inline script submits the form as soon as the page loads, so the browser goes on
            // to the gateway without a click.
            sb.Append("<script>frm.submit();</script>");

            Utils.Current.Response.Write(sb);
            // Ends the response, so no page markup after this point is sent with the form.
            Utils.Current.Response.End();
        }

        /// <summary>
        /// 网银
        /// </summary>
        /// <param name="of"></param>
        private void WangYin(OrderForm of)
        {
            //商家帐号
            string v_mid = this.onlineAccount;
            //商家URL
            string v_url = Utils.SiteUrlAndPath+"OnlineReceive.aspx";
            //密钥
            string key = this.onlinekey;
            //订单号v_oid 
            string v_oid = of.Number;
            //v_amount交易金额
            string v_amount = ((of.GoodsMoney + of.SendMethodMoney) - of.UsedGCMoney).ToString("0.00");
            //币种
            string v_moneytype = "CNY";

            // md5源码格式： VAL=v_amount+v_moneytype+v_oid+v_mid+v_url + key

            //验证信息
            string str;


            // The signed text joins amount, currency, order number, account, return URL and key
            // with no separators. The form fields must carry the same values for the digest to
            // match.
            string strInfo = v_amount + v_moneytype + v_oid + v_mid + v_url + key;
            str = FormsAuthentication.HashPasswordForStoringInConfigFile(strInfo, "md5").ToUpper();
            sb.Append("<form action='" + Utils.PayGatewayServer + "PayGate' method='POST' name='E_FORM'>");
            sb.Append("<input type='hidden' name='v_mid'        value='" + v_mid + "'>");
            sb.Append("<input type='hidden' name='v_oid'        value='" + v_oid + "'>");
            sb.Append("<input type='hidden' name='v_amount'     value='" + v_amount + "'>");
            sb.Append("<input type='hidden' name='v_moneytype'  value='" + v_moneytype + "'>");
            sb.Append("<input type='hidden' name='v_url'        value='" + v_url + "'>");
            sb.Append("<input type='hidden' name='v_md5info'    value='" + str + "'>");
            sb.Append("</form>");
            sb.Append("<script>E_FORM.submit();</script>");
            Utils.Current.Response.Write(sb);
            Utils.Current.Response.End();
        }



        /// <summary>
        /// Builds the request as sorted key=value pairs signed with GetMD5, and sends the browser
        /// there by redirect instead of posting a form.
        /// </summary>
        public void ZhiFuBao(OrderForm of)
        {
            //请求参数拼装
            string OrderFormNum = of.Number;


            //******以下均类型前面内容不变，只更换括号里的为你的实际内容******//
            string strHost = Utils.SiteUrlAndPath;


            string strAgent = "YOUR_AGENT_ID";                                      //填上你的合作伙伴号（不变）      
            string strServerURL = Utils.PayGatewayServer + "cooperate/gateway.do?";    //支付网关地址（设置项）
            string strService = "trade_create_by_buyer";                            //前面小写的英文，其首字母请大写（不变）
            string strPartner = onlineAccount;
            string strSignType = "MD5";                                              //默认MD5   ### 听从支付宝建议
            string strSubject = OrderFormNum;                                        //交易的标题（商品名称）
            //将默认内容替换掉
            string strBody = "订单中包括多件商品";//订单描述
            string strOut_trade_no = OrderFormNum;                                  //交易单号
            // Unlike the other two builders, price leaves shipping out. Shipping goes in
            // logistics_fee instead: goods 100, GC 5.5 and shipping 10 give price "94.50" and
            // logistics_fee "10.00".
            string strPrice = ((of.GoodsMoney) - of.UsedGCMoney).ToString("0.00");
            string strDiscount = "0";                                               //交易价格减价 
            string strShow_url = strHost + "MemberShip.aspx";
            string strQuantity = "1";                                               //商品数量
            string strPayment_type = "1";                                           //必须输入 1
            string strLogistics_type = "EXPRESS";                                   //EXPRESS（快递）and... EMS（EMS） and ... OTHER（其他）
            string strLogistics_fee = of.SendMethodMoney.ToString("0.00");
            string strLogistics_payment = "BUYER_PAY";                              //不能改变 
            string strSeller_id = onlineAccount;                                    //商家支付宝账号
            string strKey = onlinekey;                                              //合作伙伴安全检验码 
            string strReturn_url = strHost + "/OnlineReceive.aspx";//返回地址！！！在支付过程中不会改变的定单中的物品信息


            //签约的时候是按照这个顺序签订协议的 
            string[] strEncription = { "service=" + strService, "partner=" + strPartner, "subject=" + strSubject, "body=" + strBody, "out_trade_no=" + OrderFormNum, "price=" + strPrice, "discount=" + strDiscount, "show_url=" + strShow_url, "quantity=" + strQuantity, "payment_type=" + strPayment_type, "logistics_type=" + strLogistics_type, "logistics_fee=" + strLogistics_fee, "logistics_payment=" + strLogistics_payment, "seller_id=" + strSeller_id, "return_url=" + strReturn_url, "agent=" + strAgent };

            //字典排序
            string[] strInput = BubbleSort(strEncription);

            //MD5加密明文初始化。 
            String strValue = "";
            // Joins the sorted pairs with "&" and puts none after the last one. The key is then
            // appended right after it: {"a=1","b=2"} with key "k" gives "a=1&b=2k".
            for (int i = 0; i < strInput.Length; i++)
            {
                if (i == strInput.Length - 1)
                {
                    strValue = strValue + strInput[i];
                }
                else
                {
                    strValue = strValue + strInput[i] + "&";
                }
            }
            //连接支付宝交易密钥
            strValue = strValue + strKey;
            //执行MD5加密
            string strMD5_sign = GetMD5(strValue);

            //初始化跳转地址
            string strRequest = "";

            //加入服务器地址信息
            strRequest = strRequest + strServerURL;

            //加入排序过的参数
            for (int i = 0; i < strInput.Length; i++)
            {
                // Each sorted pair is also written into the response body, followed by a <BR>,
                // before the redirect.
                Utils.Current.Response.Write(strInput[i] + "<BR>");
                // Every pair gets a trailing "&", so sign and sign_type can be appended directly
                // after the loop.
                strRequest = strRequest + strInput[i] + "&";
            }

            //加入MD5签名和签名方式

            strRequest = strRequest + "sign=" + strMD5_sign + "&sign_type=" + strSignType;

            // Redirect sends the browser to the gateway URL built from the sorted pairs, the
            // lowercase signature and the sign type.
            Utils.Current.Response.Redirect(strRequest);
        }
        #endregion

        #region 更新方法

        /// <summary>
        /// Returns whatever Provider reports for saving this object's current property values.
        /// </summary>
        public bool Update()
        {
            return Provider.OnlinePayUpdate(this);
        }

        #endregion


        #region 属性

        public int ID
        {
            get { return onlinePayID; }
            set { onlinePayID = value; }
        }

        public string Name
        {
            get { return onlinePayName; }
            // Name, OnlineIntro, Account, Key and State are all stored after
            // Utils.GetReplacedSqlString; ID and IsDefault are stored as given.
            set { onlinePayName = Utils.GetReplacedSqlString(value); }
        }

        public string OnlineIntro
        {
            get { return onlineIntro; }
            set { onlineIntro = Utils.GetReplacedSqlString(value); }
        }

        public string Account
        {
            get { return onlineAccount; }
            set { onlineAccount = Utils.GetReplacedSqlString(value); }
        }

        public string Key
        {
            get { return onlinekey; }
            set { onlinekey = Utils.GetReplacedSqlString(value); }
        }

        /// <summary>
        /// GetOnlinePay(string) compares this value exactly, case included, against its three case
        /// strings to choose a gateway.
        /// </summary>
        public string State
        {
            get { return state; }
            set { state = Utils.GetReplacedSqlString(value); }
        }

        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
        #endregion
    }
}
