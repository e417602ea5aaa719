/*
 * Describes one payment interface as a mutable property bag: its display text and links, six flags
 * saying which credential inputs it needs, and strings for its request type, notification type and
 * receive page. Each public property reads and writes only its own private backing field, with no
 * validation or logic between them.
 */
using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Utility;



namespace TalleLor.Pay
{
    public class PayInfo
    {

        #region 字段
        /// <summary>
        /// String fields start as empty rather than null, so reading a string property on a new
        /// instance returns an empty string instead of throwing or yielding null.
        /// </summary>
        private string name = "";
        private string description = "";
        private string url = "";
        private string logo = "";
        /// <summary>
        /// All six requirement flags start as true, so a new instance reports every credential
        /// input as needed until a caller sets that flag to false.
        /// </summary>
        private bool email = true;
        private bool account = true;
        private bool keys = true;
        private bool secondKeys = true;
        private bool password = true;
        private bool partner = true;
        private string requestType = "";
        private string payType = "";
        private string receiveurl = "";



        #endregion

        #region 属性
        /// <summary>
        /// 接口名称
        /// </summary>
        public string Name
        {
            get { return name; }
            // The setter stores whatever it is given, so assigning null replaces the empty default
            // and later reads return null.
            set { name = value; }
        }
        /// <summary>
        /// 接口描述
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// 官方网址
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }

               }
        /// <summary>
        /// 官方logo
        /// </summary>
        public string Logo
        {
            get { return logo; }
            set { logo = value; }
        }
        /// <summary>
        /// 是否需要输入邮箱
        /// </summary>
        public bool Email
        {
            get { return email; }
            set { email = value; }
        }
        /// <summary>
        /// 是否需要输入开户名
        /// </summary>
        public bool Account
        {
            get { return account; }
            set { account = value; }
        }
        /// <summary>
        /// 是否需要输入私钥
        /// </summary>
        public bool Keys
        {
            get { return keys; }
            set { keys = value; }
        }
        /// <summary>
        /// 是否需要输入第二私钥
        /// </summary>
        public bool SecondKeys
        {
            get { return secondKeys; }
            set { secondKeys = value; }
        }
        /// <summary>
        /// 是否需要输入secret
        /// </summary>
        public bool Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// 是否需要输入ID
        /// </summary>
        public bool Partner
        {
            get { return partner; }
            set { partner = value; }
        }
        /// <summary>
        /// 发送支付
        /// </summary>
        public string RequestType
        {
            // Any string is accepted here and in PayType; no fixed set of values is enforced.
            get { return requestType; }
            set { requestType = value; }
        }
        /// <summary>
        /// 通知支付
        /// </summary>
        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }
        /// <summary>
        /// 支付成功后获取订单信息页面 (需绝对路径)
        /// </summary>
        public string Receiveurl
        {
            get { return receiveurl; }
            // The value is kept exactly as assigned, and nothing here checks the absolute-path
            // requirement.
            set { receiveurl = value; }
        }
        #endregion
    }
}
