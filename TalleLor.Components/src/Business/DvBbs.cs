/*
 * Keeps a site user's account in step with a separate forum user database, reached through
 * Provider, and holds default avatar size, avatar path, IM list and friend-group settings for the
 * forum record. Every forum operation first checks Utils.BbsDataBasePath and does nothing when it
 * is null. Reads go through InitUserFromBbsDb, which fills UserName, UserPassWord and UserID from
 * the row returned for a given name or email. InsertAndUpdate ties the pieces together: it looks
 * the email up, then inserts through SetUserInfoToBbs when UserID is 0, or updates through
 * UpdateBbsInfo otherwise. GetBbsToUserInfo runs the other way, copying a found forum account into
 * a site User.
 */
using System;
using TalleLor.Components.DBProvider;
namespace TalleLor.Components.Business
{
    /// <summary>
    /// DvBbs 类为论坛用户处理类
    /// </summary>
    public class DvBbs : BbsBase
    {
        /// <summary>
        /// 头像尺寸-宽
        /// </summary>
        private int userWidth = 32;

        /// <summary>
        /// 头像尺寸-高
        /// </summary>
        private int userHeight = 32;
        /// <summary>
        /// 头像的IM列表
        /// </summary>
        private string userIM = "||||||||||||||||||";
        /// <summary>
        /// 头像
        /// </summary>
        private string userFace = "Images/userface/image1.gif";
        /// <summary>
        /// 好友排序,格式特殊=============
        /// </summary>
        private string userFav = "陌生人,我的好友,黑名单";

        /// <summary>
        /// 用户的头像
        /// </summary>
        public string UserFace
        {
            get { return this.userFace; }
            set { this.userFace = value; }
        }

        /// <summary>
        /// 用户的收藏
        /// </summary>
        public string UserFav
        {
            get { return this.userFav; }
            set { this.userFav = value; }
        }

        /// <summary>
        /// 头像的IM列表 
        /// </summary>
        public string UserIM
        {
            get { return userIM; }
            set { userIM = value; }
        }

        /// <summary>
        /// 头像高度
        /// </summary>
        public int UserHeight
        {
            get { return this.userHeight; }
            set { this.userHeight = value; }
        }

        /// <summary>
        /// 头像宽度
        /// </summary>
        public int UserWidth
        {
            get { return this.userWidth; }
            set { this.userWidth = value; }
        }

        #region 保存数据库
        /// <summary>
        /// 读取DataRow 的信息
        /// </summary>
        /// <param name="_dr"></param>
        private void InitData(System.Data.DataRow _dr)
        {
            // A null row leaves all three fields untouched, so UserID keeps whatever value it held
            // before the lookup.
            if (_dr != null)
            {
                this.UserName = _dr["UserName"].ToString();
                this.UserPassWord = _dr["UserPassWord"].ToString();
                this.UserID = Convert.ToInt32(_dr["UserID"]);
            }
        }

        /// <summary>
        /// 按照用户名 或者 UserName 值 读取用户数据
        /// </summary>
        public override void InitUserFromBbsDb()
        {
            // The current UserName is the lookup key, so it must be set before this overload is
            // called.
            this.InitUserFromBbsDb(this.UserName);
        }

        /// <summary>
        /// 按照Email 从BBSDB中读取用户数据
        /// </summary>
        /// <param name="email"></param>
        private void InitUserFromBbsDb(string email)
        {
            if (Utils.BbsDataBasePath != null)
            {
                // The row is kept in the inherited dataRow field as well as being copied into this
                // object's properties.
                dataRow = Provider.GetDvUserInfo(email);
                this.InitData(dataRow);
            }
        }

        /// <summary>
        /// 按照用户Email提取论坛中的用户
        /// </summary>
        /// <param name="email"></param>
        public override void GetBbsToUserInfo(string email)
        {
            if (Utils.BbsDataBasePath != null)
            {
                this.InitUserFromBbsDb(email);
                // A non-zero UserID after the lookup is taken to mean the forum already holds this
                // email. Because a missed lookup does not reset UserID, the test relies on UserID
                // being 0 before the call.
                if (this.UserID != 0)
                {
                    //如果论坛中已经存在
                    User NewUser = new User(email);
                    // The forum's UserName becomes the site Email and the forum password is copied
                    // unchanged, then the site record is inserted or updated.
                    NewUser.Email = this.UserName;
                    NewUser.Password = this.UserPassWord;
                    NewUser.InsertAndUpdate();
                }
            }
        }

        /// <summary>
        /// 添加论坛中的用户
        /// </summary>
        /// <param name="u"></param>
        public override void SetUserInfoToBbs(User u)
        {
            if (Utils.BbsDataBasePath != null)
            {
                this.UserName = u.Email;
                this.UserPassWord = u.Password;
                // A 32-character password is cut to its middle 16 characters in lower case. For
                // example, "0123456789ABCDEF0123456789ABCDEF" becomes "89abcdef01234567", because
                // Substring(8,16) takes indexes 8 to 23. Passwords of any other length are stored
                // as given.
                if (this.UserPassWord.Length == 32)
                {
                    this.UserPassWord = this.UserPassWord.Substring(8, 16).ToLower();
                }
                Provider.SetUserInfoToDvBbs(this);
            }
        }

        /// <summary>
        /// 更新论坛中的用户的整体信息
        /// </summary>
        /// <param name="u"></param>
        public override void UpdateBbsInfo(User u)
        {
            if (Utils.BbsDataBasePath != null)
            {
                // OldUserName is filled only when empty, so a value the caller set earlier is kept
                // and sent to UpdateUserInfoToBbsDv alongside the new UserName.
                if (this.OldUserName == "") { this.OldUserName = u.Email; }
                this.UserName = u.Email;
                this.UserPassWord = u.Password;
                if (this.UserPassWord.Length == 32)
                {
                    // This is the same 32-to-16 character reduction as in SetUserInfoToBbs, so
                    // inserted and updated rows hold passwords in one form.
                    this.UserPassWord = this.UserPassWord.Substring(8, 16).ToLower();
                }
                Provider.UpdateUserInfoToBbsDv(this);
            }
        }

        /// <summary>
        /// 插入或者更新BBS数据库中的用户数据
        /// </summary>
        /// <param name="u"></param>
        public override void InsertAndUpdate(User u)
        {
            if (Utils.BbsDataBasePath != null)
            {
                // Looks the user up by site email, and the resulting UserID decides between insert
                // and update below.
                this.InitUserFromBbsDb(u.Email);
                if (this.UserID == 0)
                {
                    this.SetUserInfoToBbs(u);
                }
                else
                {
                    this.UpdateBbsInfo(u);
                }
            }
        }

        #endregion
    }
}
