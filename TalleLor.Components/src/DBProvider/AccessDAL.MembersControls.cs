/*
 * Reads and writes an Access database over OLE DB for supplier order history, user habits, user
 * groups, user details, user controls with their attributes and child controls, and mail templates
 * and the mail queue. Each method builds one SQL statement and passes it to AccHelper, which
 * returns a DataTable, a DataRow, a scalar or an affected-row count. Lookups and deletes build
 * their SQL by concatenating integer ids or quote-escaped strings, while most inserts and updates
 * bind OleDbParameter arrays. Many methods assign the class members sql, dataTable and dataRow
 * instead of locals, so those members keep the last statement and result between calls. Most
 * bool-returning write methods report success only when exactly one row was affected.
 */
using System;
using System.Web;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Control;
using TalleLor.Components.Business.UserHabits;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// Access数据库辅助类
	/// </summary>
	public partial class AccessDAL: IDataProvider
	{
        /// <summary>
        /// 客户的定制记录历史
        /// </summary>
        public DataTable GetCarrierHistory(int _feederID, string startTime, string endTime)
        {
            // The feeder id selects one of three query shapes: 0 returns only rows with no
            // supplier, any negative value returns every named supplier plus the no-supplier rows,
            // and 1 or more returns that one supplier.
            string sql = null;
            // Each bound is normalised by ToAccessDateLiteral before it is written between Access
            // # delimiters, so the literal does not depend on the caller's format. A null bound is
            // left null and switches off the date filter below.
            if (startTime != null) startTime = ToAccessDateLiteral(startTime);
            if (endTime != null) endTime = ToAccessDateLiteral(endTime);
            // Example: -1 takes the UNION branch, 0 takes the no-supplier branch, and 7 filters on
            // FeederID = 7.
            if (_feederID < 1)
            {
                if (_feederID == 0)
                {
                    // The date range is applied only when both bounds are given. If either one is
                    // null, the query covers all dates. Both bounds are inclusive (>= and <=).
                    if ((startTime != null) && (endTime != null))
                        sql = "SELECT a.RequestTime,a.FeederID AS FeederID, '无供货商' AS FeederName,sum(a.GoodsCount) AS GoodsCount " +
                            "FROM CYVORIA_OrderFormDetail AS a,CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID =0 and a.IsRequest = true and a.RequestTime>=#" +
                            startTime.ToString() + "# and a.RequestTime <=#" + endTime.ToString() + "# Group by a.FeederID,a.RequestTime";
                    else
                        sql = "SELECT a.RequestTime,a.FeederID AS FeederID, '无供货商' AS FeederName,sum(a.GoodsCount) AS GoodsCount " +
                            "FROM CYVORIA_OrderFormDetail AS a,CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID =0 and a.IsRequest = true Group by a.FeederID,a.RequestTime";
                }
                else
                {
                    // The UNION joins named suppliers, whose name comes from CYVORIA_GoodsProvider,
                    // with the FeederID = 0 rows, which have no provider and get a fixed label
                    // instead.
                    if ((startTime != null) && (endTime != null))
                        sql = "SELECT a.RequestTime,a.FeederID AS FeederID,(select RealName from CYVORIA_GoodsProvider e where a.FeederID =e.ID) AS FeederName,sum(a.GoodsCount) AS GoodsCount " +
                            "FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID <>0 and a.IsRequest = true and a.IsRequest = true and a.RequestTime>=#" +
                            startTime.ToString() + "# and a.RequestTime <=#" + endTime.ToString() + "# Group BY a.FeederID,a.RequestTime Order BY a.FeederID " +
                            "UNION SELECT a.RequestTime,a.FeederID AS FeederID, '无供货商' AS FeederName, sum(a.GoodsCount) AS GoodsCount " +
                            "FROM CYVORIA_OrderFormDetail AS a,CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum  and a.FeederID =0 and a.IsRequest = true and a.RequestTime>=#" +
                            startTime.ToString() + "# and a.RequestTime <=#" + endTime.ToString() + "# Group by a.FeederID,a.RequestTime";
                    else
                        sql = "SELECT a.RequestTime,a.FeederID AS FeederID,(select RealName from CYVORIA_GoodsProvider e where a.FeederID =e.ID) AS FeederName,sum(a.GoodsCount) AS GoodsCount " +
                            "FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID <>0 and a.IsRequest = true and a.IsRequest = true " +
                            "Group BY a.FeederID ,a.RequestTime Order BY a.FeederID " +
                            "UNION SELECT a.RequestTime,a.FeederID AS FeederID, '无供货商' AS FeederName, sum(a.GoodsCount) AS GoodsCount " +
                            "FROM CYVORIA_OrderFormDetail AS a,CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum  and a.FeederID =0 and a.IsRequest = true Group by a.FeederID,a.RequestTime";
                }
            }
            else
            {
                // The supplier name comes from a correlated subquery on CYVORIA_GoodsProvider, so
                // a FeederID with no provider row still appears, with a Null FeederName.
                if ((startTime != null) && (endTime != null))
                    sql = "SELECT a.RequestTime,a.FeederID AS FeederID,(select RealName from CYVORIA_GoodsProvider e where a.FeederID =e.ID) AS FeederName,sum(a.GoodsCount) AS GoodsCount " +
                        " FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID= " + _feederID.ToString() + " and a.IsRequest = true" +
                        " and a.RequestTime>=#" + startTime.ToString() + "# and a.RequestTime <=#" + endTime.ToString() + "# Group BY a.FeederID ,a.RequestTime Order BY a.FeederID";
                else
                    sql = "SELECT a.RequestTime,a.FeederID AS FeederID,(select RealName from CYVORIA_GoodsProvider e where a.FeederID =e.ID) AS FeederName,sum(a.GoodsCount) AS GoodsCount " +
                        " FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID= " + _feederID.ToString() + " and a.IsRequest = true" +
                        " Group BY a.FeederID ,a.RequestTime Order BY a.FeederID";
            }
            // Each result row is one (FeederID, RequestTime) pair with GoodsCount summed. A detail
            // row counts only if IsRequest is true and its OrderFormNum matches a row in
            // CYVORIA_OrderForm.
            return AccHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 将日期文本转换为Access日期字面量格式
        /// </summary>
        private static string ToAccessDateLiteral(string value)
        {
            // Any # signs and surrounding spaces are removed first, so both plain text and an
            // already-delimited literal parse the same way. Text that DateTime.Parse cannot read
            // raises FormatException before any SQL is built.
            DateTime date = DateTime.Parse(value.Replace("#", "").Trim(), CultureInfo.InvariantCulture);
            // The fixed pattern uses a 24-hour clock and the invariant culture, so the output is
            // the same whatever the server's regional settings.
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 客户的定制记录历史
        /// </summary>
        public DataTable GetCarrierHistoryDetail(int _feederID, DateTime carrierTime)
        {
            // Unlike GetCarrierHistory, carrierTime is not passed through ToAccessDateLiteral. It
            // is written with DateTime.ToString() in the current culture and matched for exact
            // equality with RequestTime.
            string sql = null;
            // The same feeder selector as GetCarrierHistory applies: 0 means no supplier, a
            // negative value means all suppliers, and a positive value means one supplier.
            if (_feederID < 1)
            {
                if (_feederID == 0)
                {
                    // Grouping also uses GoodsID, GoodsName, basePrice and MemberPrice. So one
                    // goods item requested at two different price pairs comes back as two rows,
                    // each with its own summed count.
                    sql = "SELECT a.RequestTime,a.FeederID AS FeederID, '无供货商' AS FeederName, a.GoodsID AS GoodsID," +
                      "a.GoodsName, sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice " +
                      "FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c" +
                      "\tWHERE a.OrderFormNum=c.OrderFormNum and a.FeederID =0 and a.IsRequest = true and a.RequestTime=#" + carrierTime.ToString() +
                      "# Group by a.FeederID , a.GoodsID,a.GoodsName,a.RequestTime,a.basePrice,a.MemberPrice";
                }
                else
                {
                    // The first SELECT covers named suppliers and looks up their names. The UNION
                    // adds the FeederID = 0 rows with the fixed no-supplier label, and both halves
                    // return the same eight columns in the same order.
                    sql = "SELECT a.RequestTime,a.FeederID AS FeederID,(select RealName from CYVORIA_GoodsProvider e where a.FeederID =e.ID) AS FeederName,a.GoodsID AS GoodsID, a.GoodsName, sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice " +
                        "FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum  and a.FeederID <>0 and a.IsRequest = true and a.RequestTime=#" +
                        carrierTime.ToString() + "# Group BY a.FeederID , a.GoodsID, a.GoodsName,a.RequestTime,a.basePrice,a.MemberPrice Order BY a.FeederID , a.GoodsID, a.GoodsName " +
                        "UNION SELECT a.RequestTime,a.FeederID AS FeederID, '无供货商' AS FeederName, a.GoodsID AS GoodsID,a.GoodsName, sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice " +
                        "FROM CYVORIA_OrderFormDetail AS a,CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum and a.FeederID =0 and a.IsRequest = true and a.RequestTime=#" +
                        carrierTime.ToString() + "# Group by a.FeederID ,a.GoodsID,a.GoodsName,a.RequestTime,a.basePrice,a.MemberPrice";
                }
            }
            else
            {
                // A positive id gets a single query with no UNION, because the no-supplier rows
                // can never match FeederID equal to a positive value.
                sql = "SELECT a.RequestTime,a.FeederID AS FeederID, (select RealName from CYVORIA_GoodsProvider e where a.FeederID =e.ID) AS FeederName, a.GoodsID AS GoodsID, a.GoodsName, sum(a.GoodsCount) AS GoodsCount,a.basePrice,a.MemberPrice " +
                    "FROM CYVORIA_OrderFormDetail AS a, CYVORIA_OrderForm AS c WHERE a.OrderFormNum=c.OrderFormNum  and a.FeederID=" + _feederID.ToString() + " and a.IsRequest = true and a.RequestTime=#" +
                    carrierTime.ToString() + "# Group BY a.FeederID , a.GoodsID, a.GoodsName,a.RequestTime,a.basePrice,a.MemberPrice Order BY a.FeederID , a.GoodsID, a.GoodsName";
            }

            // Returns whatever AccHelper.ExecuteDataTable produces for the chosen statement. sql
            // is always assigned by one of the branches above.
            return AccHelper.ExecuteDataTable(sql);
        }
        #region Member

        /// <summary>
        /// 得到用户的习惯记录对象
        /// </summary>
        public DataRow GetUserHabit(int id)
        {
            // id is an int, so only its decimal digits, with a minus sign if negative, go into the
            // statement. sql here is the shared class member, not a local.
            sql = "Select * From CYVORIA_UserHabit Where ID = " + id;
            // The single-row result, or the lack of one, is shaped entirely by
            // AccHelper.ExecuteDataRow.
            return AccHelper.ExecuteDataRow(sql);
        }

        /// <summary>
        /// 插入一个UserHabit
        /// </summary>
        public void UserHabitInsert(UserHabit uh)
        {

            // Only LastCommData is written, so every other column of the new row takes its
            // database default. uh.ID is not used.
            string sql = "Insert Into CYVORIA_UserHabit([LastCommData]) values(@LastCommData)";

            // The OLE DB provider binds parameters by position, not by name. The array order must
            // therefore follow the order of the placeholders in the SQL text.
            OleDbParameter[] parms = {
              new OleDbParameter("@LastCommData", uh.LastCommData)
              };

            AccHelper.ExecuteNonQuery(sql, parms);

        }

        /// <summary>
        /// 更新一个UserHabit
        /// </summary>
        public void UserHabitUpdate(UserHabit uh)
        {
            // Only LastCommData is changed, and the row is found by its ID.
            string sql = "Update CYVORIA_UserHabit Set [LastCommData] = @LastCommData " +
                " Where [ID] = @ID ";

            // @LastCommData comes first and @ID last, matching the SET clause and then the WHERE
            // clause, because binding is positional.
            OleDbParameter[] parms = {
              new OleDbParameter("@LastCommData", uh.LastCommData), 
              new OleDbParameter("@ID", uh.ID)
              };

            AccHelper.ExecuteNonQuery(sql, parms);
        }

        /// <summary>
        /// 删除一个UserHabit
        /// </summary>
        public void UserHabitDelete(UserHabit uh)
        {
            // Delete * From is the Access form of DELETE. The affected-row count is discarded, so
            // an unknown ID passes without any signal.
            sql = "Delete * From CYVORIA_UserHabit Where ID = " + uh.ID;
            AccHelper.ExecuteNonQuery(sql);
        }

        #endregion

        #region Member
        /// <summary>
        /// 据指定Id初始化一个UserGroup
        /// </summary>
        public DataRow InitUserGroup(int groupID)
        {
            // The group id is formatted into the statement, and the result table is stored in the
            // shared dataTable member.
            sql = "select * from CYVORIA_UserGroup where GroupID = " + groupID.ToString();
            dataTable = AccHelper.ExecuteDataTable(sql);

            // The null branch covers only ExecuteDataTable returning null. When a table is
            // returned, Rows[0] needs at least one row, so the id must exist.
            if (dataTable != null)
            {
                dataRow = dataTable.Rows[0];
            }
            else
            {
                dataRow = null;
            }
            // The returned row is also left in the dataRow member until the next call that assigns
            // it.
            return dataRow;
        }

        /// <summary>
        /// 根据组名得到一个UserGroup
        /// </summary>
        public DataRow InitUserGroup(string groupName)
        {
            // Single quotes are doubled so the name stays inside the string literal. For example,
            // a'b becomes 'a''b'. A null name is compared as the empty string.
            sql = "select * from CYVORIA_UserGroup where GroupName = '" + (groupName ?? "").Replace("'", "''") +"'";
            dataTable = AccHelper.ExecuteDataTable(sql);

            if (dataTable != null)
            {
                dataRow = dataTable.Rows[0];
            }
            else
            {
                dataRow = null;
            }
            return dataRow;
        }

        /// <summary>
        /// 插入用户组
        /// </summary>
        public bool UserGroupInsert(UserGroup group)
        {
            bool result;

            // The six placeholders follow the column list in order. GroupID is not written here.
            string sql = "Insert Into CYVORIA_UserGroup([GroupName],[GroupInfo],[GroupAuthor],[GroupSetting],[GroupJifenLimit],[ShoppingMoney]) " +
              "values(@GroupName,@GroupInfo,@GroupAuthor,@GroupSetting,@GroupJifenLimit,@ShoppingMoney)";

            // GroupAuthor is always written as an empty string, whatever the group object holds.
            // GroupSetting takes the serialized SettingStr from the group's Setting.
            OleDbParameter[] parms = {
              new OleDbParameter("@GroupName", group.Name),
              new OleDbParameter("@GroupInfo", group.Description),
              new OleDbParameter("@GroupAuthor", ""),
              new OleDbParameter("@GroupSetting", group.Setting.SettingStr),
              new OleDbParameter("@GroupJifenLimit", group.JifenLimit),
              new OleDbParameter("@ShoppingMoney", group.ShoppingMoney)
              };

            // The affected-row count is compared through its text form, so only exactly one
            // inserted row gives true.
            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");


            return result;
        }

        /// <summary>
        /// 更新用户组
        /// </summary>
        public bool UserGroupUpdate(UserGroup group)
        {
            bool result;
            // Every editable column is rewritten, including GroupAuthor, which is reset to an
            // empty string on each update.
            string sql = "Update CYVORIA_UserGroup Set [GroupName] = @GroupName, [GroupInfo] = @GroupInfo, [GroupAuthor] = @GroupAuthor, [GroupSetting] = @GroupSetting, " +
              "[GroupJifenLimit] = @GroupJifenLimit, [ShoppingMoney] = @ShoppingMoney " +
              " Where [GroupID] = @GroupID ";

            // @GroupID is last because it fills the WHERE placeholder, which comes after the six
            // SET placeholders.
            OleDbParameter[] parms = {
              new OleDbParameter("@GroupName", group.Name), 
              new OleDbParameter("@GroupInfo", group.Description), 
              new OleDbParameter("@GroupAuthor", ""), 
              new OleDbParameter("@GroupSetting", group.Setting.SettingStr), 
              new OleDbParameter("@GroupJifenLimit", group.JifenLimit), 
              new OleDbParameter("@ShoppingMoney", group.ShoppingMoney), 
              new OleDbParameter("@GroupID", group.ID)
              };

            // Returns false when no row has the given GroupID, or when more than one row was
            // affected.
            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");


            return result;
        }

        /// <summary>
        /// 删除用户组，该用户组下的用户全部移动到普通用户组下面
        /// </summary>
        public bool DeleteUserGroup(int id)
        {
            bool result = false;

            // The group is deleted by id, and the affected-row count is what gates the second
            // statement.
            sql = "delete * from CYVORIA_UserGroup where GroupID = " + id.ToString();

            // The users are moved only when the delete removed exactly one group row, so an
            // unknown id leaves CYVORIA_User untouched.
            int num = AccHelper.ExecuteNonQuery(sql);

            if (num == 1)
            {
                result = true;
                // Users are reassigned to group 1 with a separate statement. Deleting group 1
                // itself would reassign its users to 1 again, which changes nothing.
                sql = "update CYVORIA_User set GroupID = 1 where GroupID =" + id.ToString();
                AccHelper.ExecuteNonQuery(sql);
            }


            return result;
        }

        /// <summary>
        /// 得到一个用户组下的用户数量
        /// </summary>
        public int GetUsersCount(int groupID)
        {
            // count(*) always returns one row, so the scalar is present even when the group has no
            // users; in that case it is 0.
            sql = "select count(*) from CYVORIA_User where GroupID=" + groupID.ToString();
            // Convert.ToInt32 turns the provider's numeric scalar into an int.
            int number = Convert.ToInt32(AccHelper.ExecuteScalar(sql));

            return number;
        }

        /// <summary>
        /// 得到集合 对象
        /// </summary>
        public DataTable GetAllUserGroups()
        {
            // Every group row is returned unfiltered and unordered, and the table is also kept in
            // the dataTable member.
            sql = "select * from CYVORIA_UserGroup";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 得到组内的所有用户对象
        /// </summary>
        public DataTable GetGroupMembers(UserGroup group)
        {
            // The inner join drops users whose GroupID has no matching CYVORIA_UserGroup row.
            sql = "Select UserID,UserName,Email,JoinDate,LoginCount,Jifen,GroupName from CYVORIA_User,CYVORIA_UserGroup " +
              "where CYVORIA_User.GroupID = CYVORIA_UserGroup.GroupID and CYVORIA_User.GroupID=" + group.ID.ToString();
            // Each row carries the user's columns plus GroupName taken from the joined group row.
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        #endregion

        #region Member
        /// <summary>
        /// 根据用户的ID 得到用户详细信息
        /// </summary>
        public DataRow GetUserDetail(int userID)
        {
            // The lookup is by UserID, not by the detail row's own ID, so this key is the one
            // shared with CYVORIA_User.
            sql = "select * from CYVORIA_UserDetail where UserID = " + userID.ToString();
            dataTable = AccHelper.ExecuteDataTable(sql);

            if (dataTable != null)
            {
                // As with InitUserGroup, a returned table must hold at least one row for Rows[0]
                // to be read.
                dataRow = dataTable.Rows[0];
            }
            else
            {
                dataRow = null;
            }

            return dataRow;
        }

        /// <summary>
        /// 根据用户的E-mail 得到用户详细信息
        /// </summary>
        public DataRow GetUserDetail(string email)
        {
            // Quote doubling keeps the email inside its literal, and null becomes an empty-string
            // match. The first matching row is returned if several share the email.
            sql = "select * from CYVORIA_UserDetail where email = '" + (email ?? "").Replace("'", "''") + "'";
            dataTable = AccHelper.ExecuteDataTable(sql);

            if (dataTable != null)
            {
                dataRow = dataTable.Rows[0];
            }
            else
            {
                dataRow = null;
            }

            return dataRow;
        }


        /// <summary>
        /// 注册一个用户详细数据对象
        /// </summary>
        public bool UserDetailInsert(UserDetail ud)
        {
            bool result;
            // Fifteen columns are inserted. The detail row's own ID is not written, and UserID
            // links the row to its user.
            string sql = "Insert Into CYVORIA_UserDetail([UserID],[Email],[UserName],[Sex],[Birthday],[IdentityCard],[Country],[State],[City],[Address]," +
              "[ZipCode],[HomeTelphone],[Mobile],[PayMentID],[SendMethodID]) values(@UserID,@Email,@UserName,@Sex,@Birthday," +
              "@IdentityCard,@Country,@State,@City,@Address,@ZipCode,@HomeTelphone,@Mobile,@PayMentID,@SendMethodID)";


            // The parameters follow the VALUES list position by position. Reordering either list
            // without the other would put values into the wrong columns.
            OleDbParameter[] parms = {
              new OleDbParameter("@UserID", ud.UserID),
              new OleDbParameter("@Email", ud.Email),
              new OleDbParameter("@UserName", ud.UserName),
              new OleDbParameter("@Sex", ud.Sex),
              new OleDbParameter("@Birthday", ud.Birthday),
              new OleDbParameter("@IdentityCard", ud.IdentityCard),
              new OleDbParameter("@Country", ud.Country),
              new OleDbParameter("@State", ud.State),
              new OleDbParameter("@City", ud.City),
              new OleDbParameter("@Address", ud.Address),
              new OleDbParameter("@ZipCode", ud.ZipCode),
              new OleDbParameter("@HomeTelphone", ud.HomeTelphone),
              new OleDbParameter("@Mobile", ud.Mobile),
              new OleDbParameter("@PayMentID", ud.PaymentID),
              new OleDbParameter("@SendMethodID", ud.SendMethodID)
              };

            // True only when exactly one row was inserted.
            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }

        /// <summary>
        /// 更新用户的详细数据对象
        /// </summary>
        public bool UserDetailUpdate(UserDetail ud)
        {
            bool result;

            // UserID is rewritten along with the other fields, and the row is found by the
            // detail's own ID rather than by UserID.
            string sql = "Update CYVORIA_UserDetail Set [UserID] = @UserID, [Email] = @Email, [UserName] = @UserName, [Sex] = @Sex, [Birthday] = @Birthday, [IdentityCard] = @IdentityCard, [Country] = @Country, [State] = @State, [City] = @City, [Address] = @Address, [ZipCode] = @ZipCode, [HomeTelphone] = @HomeTelphone, [Mobile] = @Mobile, [PayMentID] = @PayMentID, [SendMethodID] = @SendMethodID " +
              " Where [ID] = @ID ";

            // @ID is appended last to match the trailing WHERE placeholder. The other fifteen
            // follow the SET order.
            OleDbParameter[] parms = {
              new OleDbParameter("@UserID", ud.UserID), 
              new OleDbParameter("@Email", ud.Email), 
              new OleDbParameter("@UserName", ud.UserName), 
              new OleDbParameter("@Sex", ud.Sex), 
              new OleDbParameter("@Birthday", ud.Birthday), 
              new OleDbParameter("@IdentityCard", ud.IdentityCard), 
              new OleDbParameter("@Country", ud.Country), 
              new OleDbParameter("@State", ud.State), 
              new OleDbParameter("@City", ud.City), 
              new OleDbParameter("@Address", ud.Address), 
              new OleDbParameter("@ZipCode", ud.ZipCode), 
              new OleDbParameter("@HomeTelphone", ud.HomeTelphone), 
              new OleDbParameter("@Mobile", ud.Mobile), 
              new OleDbParameter("@PayMentID", ud.PaymentID), 
              new OleDbParameter("@SendMethodID", ud.SendMethodID),
              new OleDbParameter("@ID", ud.ID)
              };


            // False when no detail row has ud.ID.
            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }


        #endregion


        #region UserControl
        /// <summary>
        /// The lookup is by the control's ID, and how a missing row is returned depends on
        /// AccHelper.ExecuteDataRow.
        /// </summary>
        public DataRow GetUserControl(int id)
        {
            sql = "select * from CYVORIA_UserControl where ID = " + id;
            return AccHelper.ExecuteDataRow(sql);
        }

        /// <summary>
        /// 获取所有的用户控件
        /// </summary>
        public DataTable GetUserControls()
        {
            // Returns every user control row unfiltered.
            sql = "select * from CYVORIA_UserControl";
            return AccHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 添加一个用户控件
        /// </summary>
        public bool UserControlInsert(UserControl uc)
        {
            bool result;

            // ID is not written here. The six placeholders follow the column list in order.
            string sql = "Insert Into CYVORIA_UserControl([Name],[PageCommand],[Explan],[Reference],[Instance],[Backup]) " +
              "values(@Name,@PageCommand,@Explan,@Reference,@Instance,@Backup)";

            OleDbParameter[] parms = {
              new OleDbParameter("@Name", uc.Name), 
              new OleDbParameter("@PageCommand", uc.PageCommand), 
              new OleDbParameter("@Explan", uc.Explan), 
              new OleDbParameter("@Reference", uc.Reference), 
              new OleDbParameter("@Instance", uc.Instance), 
              new OleDbParameter("@Backup", uc.Backup)
              };

            // The insert counts as successful only when exactly one row was affected.
            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }

        public bool UserControlUpdate(UserControl uc)
        {
            bool result;
            // All six fields are overwritten, and the row is found by ID.
            string sql = "Update CYVORIA_UserControl Set [Name] = @Name, [PageCommand] = @PageCommand, [Explan] = @Explan, [Reference] = @Reference, [Instance] = @Instance, " +
              "[Backup] = @Backup " +
              " Where [ID] = @ID ";

            // @ID goes last, after the six SET values, to match the positional binding.
            OleDbParameter[] parms = {
              new OleDbParameter("@Name", uc.Name), 
              new OleDbParameter("@PageCommand", uc.PageCommand), 
              new OleDbParameter("@Explan", uc.Explan), 
              new OleDbParameter("@Reference", uc.Reference), 
              new OleDbParameter("@Instance", uc.Instance), 
              new OleDbParameter("@Backup", uc.Backup), 
              new OleDbParameter("@ID", uc.ID)
              };

            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }

        /// <summary>
        /// 删除一个用户控件
        /// </summary>
        public bool UserControlDelete(int id)
        {
            bool result = false;

            // The delete is by ID. Rows in CYVORIA_Attribute or CYVORIA_Control that reference
            // this control are not touched here.
            sql = "Delete * From CYVORIA_UserControl Where ID = " + id;

            int num = AccHelper.ExecuteNonQuery(sql);
            // An unknown id gives 0 affected rows and so returns false.
            if (num == 1)
            {
                result = true;
            }

            return result;
        }
        #endregion


        #region userControlAttribute
        /// <summary>
        /// 获取某一属性（Id）
        /// </summary>
        public DataRow GetUserControlAttribute(int attributeID)
        {
            // Reads one attribute by its own ID.
            sql = "select * from CYVORIA_Attribute where ID = " + attributeID;
            return AccHelper.ExecuteDataRow(sql);
        }

        /// <summary>
        /// 获取某一模块的所有属性
        /// </summary>
        public DataTable GetUserControlAttributes(int userControlID)
        {
            // Filters attributes by their owning user control, so it returns an empty table or an
            // unfiltered set depending on what matches.
            sql = "select * from CYVORIA_Attribute Where UserControlID = " + userControlID;
            return AccHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 获取所有控件的属性
        /// </summary>
        public DataTable GetUserControlAttributes()
        {
            // Returns attributes for every user control, with no filter and no order.
            sql = "select * from CYVORIA_Attribute ";
            return AccHelper.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 添加一个控件属性
        /// </summary>
        public bool UserControlAttributeInsert(Business.Control.Attribute uc)
        {
            bool result;

            // UserControlID ties the attribute to its owning control. The placeholders follow the
            // column order.
            string sql = "Insert Into CYVORIA_Attribute([UserControlID],[Type],[Name],[Explan],[Backup]) " +
              "values(@UserControlID,@Type,@Name,@Explan,@Backup)";

            OleDbParameter[] parms = {
              new OleDbParameter("@UserControlID", uc.UserControlID), 
              new OleDbParameter("@Type", uc.Type), 
              new OleDbParameter("@Name", uc.Name), 
              new OleDbParameter("@Explan", uc.Explan), 
              new OleDbParameter("@Backup", uc.Backup)
              };

            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }

        public bool UserControlAttributeUpdate(Business.Control.Attribute uc)
        {
            bool result;
            // The owning UserControlID can be changed along with the other fields, which moves the
            // attribute to another control.
            string sql = "Update CYVORIA_Attribute Set [UserControlID] = @UserControlID, [Type] = @Type, [Name] = @Name, [Explan] = @Explan, [Backup] = @Backup  Where [ID] = @ID ";

            // @ID is the last parameter because it fills the WHERE placeholder.
            OleDbParameter[] parms = {
              new OleDbParameter("@UserControlID", uc.UserControlID), 
              new OleDbParameter("@Type", uc.Type), 
              new OleDbParameter("@Name", uc.Name), 
              new OleDbParameter("@Explan", uc.Explan), 
              new OleDbParameter("@Backup", uc.Backup), 
              new OleDbParameter("@ID", uc.ID)
              };

            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }

        /// <summary>
        /// 删除一个属性
        /// </summary>
        public bool UserControlAttributeDelete(int id)
        {
            bool result = false;

            // Removes one attribute by ID, and the result is true only when exactly one row was
            // deleted.
            sql = "Delete * From CYVORIA_Attribute Where ID = " + id;

            int num = AccHelper.ExecuteNonQuery(sql);
            if (num == 1)
            {
                result = true;
            }

            return result;
        }
        #endregion
        #region ControlOfUserControl


        public DataRow GetControlOfUserControl(int controlID)
        {
            // Child controls live in CYVORIA_Control and use the same column layout as
            // CYVORIA_Attribute.
            sql = "select * from CYVORIA_Control where ID = " + controlID;
            return AccHelper.ExecuteDataRow(sql);
        }

        public DataTable GetControlsOfUserControl(int userControlID)
        {
            // Lists the child controls that belong to one user control.
            sql = "select * from CYVORIA_Control Where UserControlID = " + userControlID;
            return AccHelper.ExecuteDataTable(sql);
        }


        public DataTable GetControlsOfUserControl()
        {
            // Returns every child control, across all user controls.
            sql = "select * from CYVORIA_Control ";
            return AccHelper.ExecuteDataTable(sql);
        }

        public bool ControlOfUserControlInsert(BasicControl uc)
        {
            bool result;

            // The parameter order below follows this column list position by position.
            string sql = "Insert Into CYVORIA_Control([UserControlID],[Type],[Name],[Explan],[Backup]) values(@UserControlID,@Type,@Name,@Explan,@Backup)";

            OleDbParameter[] parms = {
              new OleDbParameter("@UserControlID", uc.UserControlID), 
              new OleDbParameter("@Type", uc.Type), 
              new OleDbParameter("@Name", uc.Name), 
              new OleDbParameter("@Explan", uc.Explan), 
              new OleDbParameter("@Backup", uc.Backup)
              };

            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }

        public bool ControlOfUserControlUpdate(BasicControl uc)
        {
            bool result;
            // Rewrites all five fields, including UserControlID, and the row is found by ID.
            string sql = "Update CYVORIA_Control Set [UserControlID] = @UserControlID, [Type] = @Type, [Name] = @Name, [Explan] = @Explan, [Backup] = @Backup  Where [ID] = @ID ";

            OleDbParameter[] parms = {
              new OleDbParameter("@UserControlID", uc.UserControlID), 
              new OleDbParameter("@Type", uc.Type), 
              new OleDbParameter("@Name", uc.Name), 
              new OleDbParameter("@Explan", uc.Explan), 
              new OleDbParameter("@Backup", uc.Backup), 
              new OleDbParameter("@ID", uc.ID)
              };

            result = (AccHelper.ExecuteNonQuery(sql, parms).ToString() == "1");

            return result;
        }

        public bool ControlOfUserControlDelete(int id)
        {
            bool result = false;

            // Removes one child control by ID, and the result is true only when exactly one row
            // was deleted.
            sql = "Delete * From CYVORIA_Control Where ID = " + id;

            int num = AccHelper.ExecuteNonQuery(sql);
            if (num == 1)
            {
                result = true;
            }

            return result;
        }
        #endregion


        #region MailTemplate


        public bool MailTemplateInsert(MailTemplate mt)
        {
            // Unlike the other writes, values are put into the SQL text as single-quoted literals
            // after Utils.GetFilterSql, not bound as parameters.
            sql = "Insert Into CYVORIA_MailTemplate(name,Content,DefaultContent,Backup,Explan) values('" +
              Utils.GetFilterSql(mt.Name) + "','" + Utils.GetFilterSql(mt.Content) + "','" +
              Utils.GetFilterSql(mt.DefaultContent) + "','" + Utils.GetFilterSql(mt.Backup) + "','" + Utils.GetFilterSql(mt.Explan) + "')";

            // this.sql is the same member assigned just above.
            AccHelper.ExecuteNonQuery(this.sql);
            // Returns true whatever the affected-row count; a failure shows up only if the execute
            // call throws.
            return true;
        }

        public bool MailTemplateUpdate(MailTemplate mt)
        {
            // The template is found by MTID, and each text field is run through Utils.GetFilterSql
            // before it is quoted.
            sql = "Update CYVORIA_MailTemplate Set name='" + Utils.GetFilterSql(mt.Name) + "',Content='" + Utils.GetFilterSql(mt.Content) + "',"
              + "DefaultContent='" + Utils.GetFilterSql(mt.DefaultContent) + "',Backup='" + Utils.GetFilterSql(mt.Backup) + "',"
              + "Explan = '" + Utils.GetFilterSql(mt.Explan) + "' Where MTID = " + mt.ID.ToString();

            AccHelper.ExecuteNonQuery(this.sql);
            return true;
        }

        public bool MailTemplateDelete(int id)
        {
            return true;
        }

        public DataTable GetMailTemplates()
        {
            // Returns all mail templates unfiltered.
            sql = "Select * From CYVORIA_MailTemplate";
            return AccHelper.ExecuteDataTable(sql);
        }

        public DataRow GetMailQueue(int mailQueueID)
        {
            // The queue entry is read by its ID, and the single row comes straight from
            // AccHelper.ExecuteDataRow.
            sql = "Select * From CYVORIA_MailQueue where ID =" + mailQueueID.ToString();
            return AccHelper.ExecuteDataRow(sql);
        }
        #endregion
    }
}
