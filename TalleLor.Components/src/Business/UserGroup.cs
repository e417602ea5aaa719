/*
 * Holds one member group: the ID and name constructors load a data row from Provider, and InitData
 * copies its columns into the fields or sets haveError when no row comes back. Insert and Update
 * pass the whole object to the provider, while Delete passes only the id field. SetCookie and
 * InitFromCookie round-trip the ID, name, setting string and points limit through one cookie. The
 * two InitUserGroupDDL overloads fill a DropDownList from the full group table held in dataTable.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Data;
using System.Configuration;

using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 会员组操作类
    /// </summary>
    public class UserGroup : DbBaseClass
    {
        /// <summary>
        /// Serves both as the cookie name and, in InitData, as the name of the column the
        /// description is read from.
        /// </summary>
        private const string cookieName = "GroupInfo";

        #region 成员变量定义

        private int id = 0;
        private string name = "";
        private string groupDescriptionInfo = "";
        private GroupSetting setting = new GroupSetting();
        /// <summary>
        /// -1 stays when no row is loaded and is also the fallback InitFromCookie passes for the
        /// jifen cookie value.
        /// </summary>
        private int jifenLimit = -1;
        private int shoppingMoney = 0;

        #endregion

        #region 构造函数

        /// <summary>
        /// Create a UserGroup object
        /// </summary>
        public UserGroup()
            : base()
        { }
       
		public UserGroup(int id):base()
		{
			// If the provider finds no group, InitData only sets haveError, so the fields keep
			// their defaults: id 0, empty name, jifenLimit -1.
			this.dataRow = this.Provider.InitUserGroup(id);//初始化dataRow
            this.InitData(this.dataRow);//初始化数据
		}

        /// <summary>
        ///  Create a UserGroup object 
        /// </summary>
        /// <param name="name">name of group</param>
        public UserGroup(string name)
            : base()
        {
            this.dataRow = this.Provider.InitUserGroup(name);
            this.InitData(this.dataRow);//初始化数据
        }

        #endregion

        #region public 属性

        /// <summary>
        /// 会员组ID
        /// </summary>
        public int ID
        {
            set { this.id = value; }
            get { return this.id; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return this.name; }
            // The value is stored after Utils.GetReplacedSqlString, but InitData writes the field
            // directly, so names loaded from a row skip this step.
            set { this.name = Utils.GetReplacedSqlString(value); }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return this.groupDescriptionInfo; }
            set { this.groupDescriptionInfo = Utils.GetReplacedSqlString(value); }
        }

        /// <summary>
        /// 设置属性
        /// </summary>
        public GroupSetting Setting
        {
            get { return this.setting; }
        }

        /// <summary>
        /// 积分限制
        /// </summary>
        public int JifenLimit
        {
            set { this.jifenLimit = value; }
            get { return this.jifenLimit; }
        }

        /// <summary>
        /// 购物金额
        /// </summary>
        public int ShoppingMoney
        {
            get { return this.shoppingMoney; }
            set { this.shoppingMoney = value; }
        }

        /// <summary>
        /// 取得成员Table
        /// </summary>
        public DataTable Users
        {
            // Each read runs a new provider query, so reuse the table rather than reading this
            // property inside a loop.
            get { return this.GetMembers(); }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 检查是否存在
        /// </summary>
        /// <param name="groupName">会员组名</param>
        public bool CheckUserGroup(string groupName)
        {
            bool retval = false;

			// Only dataRow is replaced; InitData is not called, so the object's fields keep their
			// earlier values.
			this.dataRow = this.Provider.InitUserGroup(groupName);
            if (dataRow != null)
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 插入会员组
        /// </summary>
        /// <returns></returns>
        public bool Insert()
        {
            return this.Provider.UserGroupInsert(this);
        }

        /// <summary>
        /// 更新会员组
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            return this.Provider.UserGroupUpdate(this);
        }

        /// <summary>
        /// 删除该会员组
        /// </summary>
        /// <param name="isDelUser"></param>
        /// <returns></returns>
        public bool Delete(bool isDelUser)
        {
            // Deletes by the id field, so the group must be loaded or ID set first; a fresh object
            // sends 0.
            return this.Provider.DeleteUserGroup(id);
        }

        /// <summary>
        /// 取得所有会员组信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllUserGroupsInfo()
        {
            return this.Provider.GetAllUserGroups();
        }

        /// <summary>
        /// 设置用户会员组信息到Cookie
        /// </summary>
        public void SetCookie()
        {
            // Only these four values are written; description and shopping money are not stored,
            // so InitFromCookie leaves them as they were.
            TalleLor.Components.Utility.Cookie.SetCookie(cookieName, "groupID", id.ToString(), true);
            TalleLor.Components.Utility.Cookie.SetCookie(cookieName, "groupName", name, true);
            TalleLor.Components.Utility.Cookie.SetCookie(cookieName, "groupSetting", setting.SettingStr, true);
            TalleLor.Components.Utility.Cookie.SetCookie(cookieName, "jifen", jifenLimit.ToString(), true);
        }

        /// <summary>
        /// 初始化会员组Cookie
        /// </summary>
        public void InitFromCookie()
        {
            // Each numeric value passes through Utils.IsNumericForTry with a fallback, 1 for the
            // id and -1 for the points limit, before Convert.ToInt32.
            id = Convert.ToInt32(Utils.IsNumericForTry(TalleLor.Components.Utility.Cookie.GetCookie(cookieName, "groupID", true), 1));
            name = TalleLor.Components.Utility.Cookie.GetCookie(cookieName, "groupName", true);
            // Setting is rebuilt from the SettingStr text that SetCookie stored.
            setting = new GroupSetting(TalleLor.Components.Utility.Cookie.GetCookie(cookieName, "groupSetting", true));
            jifenLimit = Convert.ToInt32(Utils.IsNumericForTry(TalleLor.Components.Utility.Cookie.GetCookie(cookieName, "jifen", true), -1));
        }

        /// <summary>
        /// 会员数
        /// </summary>
        /// <param name="_id">会员组ID</param>
        /// <returns></returns>
        public int GetUsersCount(int _id)
        {
            // Counts members of the group ID passed in, not of this object's id.
            return this.Provider.GetUsersCount(_id);
        }

        /// <summary>
        /// 初始化会员组DropDownList
        /// </summary>
        /// <param name="ddl"></param>
        public void InitUserGroupDDL(DropDownList ddl)
        {
			// Items are appended and the list is not cleared, so calling this twice on one list
			// shows every group twice.
			this.dataTable = this.GetAllUserGroupsInfo();

            // The all-members entry has value -1 here but 0 in the overload below, so code reading
            // the selected value must match the overload used.
            ListItem item = new ListItem("所有会员", "-1");
            ddl.Items.Add(item);
            foreach (DataRow dr in this.dataTable.Rows)
            {
                item = new ListItem(dr["GroupName"].ToString(), dr["GroupID"].ToString());
                ddl.Items.Add(item);
            }
        }

        public void InitUserGroupDDL(DropDownList ddl, int _id)
        {
            this.dataTable = this.GetAllUserGroupsInfo();

            ListItem item = new ListItem("所有会员", "0");
            ddl.Items.Add(item);
            foreach (DataRow dr in this.dataTable.Rows)
            {
                item = new ListItem(dr["GroupName"].ToString(), dr["GroupID"].ToString());
                // Compared as integers; if no row matches _id, no item is marked and the list
                // keeps its default selection.
                if (Convert.ToInt32(dr["GroupID"]) == _id)
                {
                    item.Selected = true;
                }
                ddl.Items.Add(item);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// 初始化对象属性
        /// </summary>
        /// <param name="dr"></param>
        private void InitData(DataRow dr)
        {
            if (dr != null)
            {
                // Every column must exist, and the ones passed to Convert.ToInt32 must not be
                // DBNull, or the conversion throws.
                this.id = Convert.ToInt32(dr["GroupID"]);
                this.name = dr["GroupName"].ToString();
                // The description comes from the column named by cookieName, that is GroupInfo.
                this.groupDescriptionInfo = dr[cookieName].ToString();
                this.setting = new GroupSetting(dr["GroupSetting"].ToString());
                this.jifenLimit = Convert.ToInt32(dr["GroupJifenLimit"]);
                this.shoppingMoney = Convert.ToInt32(dr["ShoppingMoney"]);
            }
            else {
                // Nothing throws for a missing group, so haveError is the only sign that loading
                // failed.
                this.haveError = true;
            }
        }

        /// <summary>
        /// 取到成员Table
        /// </summary>
        /// <returns></returns>
        private DataTable GetMembers()
        {
            // The whole object is passed, so which group's members come back depends on the
            // provider reading its fields.
            return Provider.GetGroupMembers(this);
        }

        #endregion
    }
}
