/*
 * Holds one shop user's detail record (contact, address, payment and delivery choices) and moves
 * it between fields and a data provider. The constructors that take a user id or an email fetch a
 * DataRow through the base class's Provider and store it in dataRow. InitData then copies the
 * row's columns into the fields; if no row comes back, the defaults stay and haveError is set.
 * Insert and Update hand the whole object to the provider. String setters pass values through
 * Utils.GetReplacedSqlString, while values loaded by InitData skip that step.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Data;
using System.Data.SqlClient;

namespace TalleLor.Components.Business
{
	/// <summary>
	/// 商场用户的详细信息类
	/// </summary>
	public class UserDetail : DbBaseClass
	{
		/// <summary>
		/// Key of the detail row itself, separate from userID. Only InitData sets it, so it stays 0
		/// on objects made with the parameterless constructor.
		/// </summary>
		private int id = 0;
		private int userID = 0;
		private string email = "";
		private string userName = "";
		/// <summary>
		/// Defaults such as "男" and "中国" remain when the object is built empty or when no row is
		/// found.
		/// </summary>
		private string sex="男";
		private string identityCard = "";
		private string birthday = "";
		private string country = "中国";
		private string state = "";
		private string city = "";
		private string address = "";
		private string zipCode = "";
		private string homeTelphone = "";
		private string mobile = "";
		private int paymentID = 0;
		private int sendMethodID = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
		public UserDetail()
		{}
        /// <summary>
        /// 按用户ID实例化
        /// </summary>
        public UserDetail(int uID)
        {
            // dataRow is assigned on the base object before InitData reads it, so the raw row
            // stays reachable there after loading.
            dataRow = Provider.GetUserDetail(uID);
            InitData(dataRow);
        }
        /// <summary>
        /// 按email实例化
        /// </summary>
        /// <param name="email"></param>
        public UserDetail(string email)
        {
            dataRow = Provider.GetUserDetail(email);
            InitData(dataRow);
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="dr"></param>
        private void InitData(DataRow dr)
        {
            // A null row means no matching record. Fields keep their defaults and haveError is
            // raised instead of throwing, so callers must check haveError to tell a real record
            // from an empty one.
            if (dr != null)
            {
                // Convert.ToInt32 throws InvalidCastException on DBNull, so the ID, UserID,
                // PayMentID and SendMethodID columns must hold values or construction fails.
                this.id = Convert.ToInt32(dr["ID"]);
		        this.userID = Convert.ToInt32(dr["UserID"]);
		        // ToString on a DBNull column yields an empty string, so a null text column loads
		        // as "" rather than null.
		        this.email = dr["Email"].ToString();
		        this.userName = dr["UserName"].ToString();
		        this.sex = dr["Sex"].ToString();
		        this.identityCard = dr["IdentityCard"].ToString();
		        this.birthday = dr["Birthday"].ToString();
		        this.country = dr["Country"].ToString();
		        this.state = dr["State"].ToString();
		        this.city = dr["City"].ToString();
		        this.address = dr["Address"].ToString();
		        this.zipCode = dr["ZipCode"].ToString();
		        this.homeTelphone = dr["HomeTelphone"].ToString();
		        this.mobile = dr["Mobile"].ToString();
		        this.paymentID = Convert.ToInt32(dr["PayMentID"]);
		        this.sendMethodID = Convert.ToInt32(dr["SendMethodID"]);
            }
            else this.haveError = true;
        }


        /// <summary>
        /// 插入数据库
        /// </summary>
        public bool Insert()
        {
            // Returns true once the provider call returns. A failure inside UserDetailInsert
            // surfaces only as an exception, never as false.
            Provider.UserDetailInsert(this);
            return true;
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        public bool Update()
        {
            // As with Insert, the whole object is passed, so every property, changed or not, is
            // available to the update.
            Provider.UserDetailUpdate(this);
            return true;
        }



        /// <summary>
        /// 取得属性ID
        /// </summary>
        public int ID
        {
            // Read-only because the key comes only from a loaded row.
            get { return id; }
        }
        /// <summary>
        /// 取得属性或设置UserID
        /// </summary>
        public int UserID
        {
            get { return userID; }
            set { this.userID = value; }
        }
        /// <summary>
        /// 取得属性或设置Email
        /// </summary>
        public string Email
        {
            get { return email; }
            // The value returned by GetReplacedSqlString is what gets stored, so the getter may
            // return text that differs from what was assigned. The same holds for every string
            // setter below.
            set { this.email = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置UserName
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { this.userName = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置Sex
        /// </summary>
        public string Sex
        {
            get { return sex; }
            set { this.sex = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置IdentityCard
        /// </summary>
        public string IdentityCard
        {
            get { return identityCard; }
            set { this.identityCard = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置Birthday
        /// </summary>
        public string Birthday
        {
            get { return birthday; }
            set { this.birthday = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置Country
        /// </summary>
        public string Country
        {
            get { return country; }
            set { this.country = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置State
        /// </summary>
        public string State
        {
            get { return state; }
            set { this.state = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置City
        /// </summary>
        public string City
        {
            get { return city; }
            set { this.city = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置Address
        /// </summary>
        public string Address
        {
            get { return address; }
            set { this.address = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置ZipCode
        /// </summary>
        public string ZipCode
        {
            get { return zipCode; }
            set { this.zipCode = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置HomeTelphone
        /// </summary>
        public string HomeTelphone
        {
            get { return homeTelphone; }
            set { this.homeTelphone = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置Mobile
        /// </summary>
        public string Mobile
        {
            get { return mobile; }
            set { this.mobile = Utils.GetReplacedSqlString(value); }
        }
        /// <summary>
        /// 取得属性或设置PaymentID
        /// </summary>
        public int PaymentID
        {
            get { return paymentID; }
            set { this.paymentID = value; }
        }
        /// <summary>
        /// 取得属性或设置SendMethodID
        /// </summary>
        public int SendMethodID
        {
            get { return sendMethodID; }
            // Integer properties are stored as given, with no filtering or range check. 0 remains
            // when nothing was loaded or set.
            set { this.sendMethodID = value; }
        }
		
		
	}
}
