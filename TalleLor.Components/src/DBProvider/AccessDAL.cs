/*
 * Reads and writes users, bulletins, goods categories and goods in an Access database through
 * AccHelper. Each method builds its statement in the shared sql field, and many list reads also
 * leave their result in the shared dataTable field. Categories form a tree stored as flat rows:
 * ParentStr holds the comma-separated ancestor IDs, Child the number of descendants at all levels,
 * Depth and RootID the position, and Orders the order among siblings. The insert, update, delete
 * and swap methods adjust these columns on the rows they touch. GetGoodsClass relies on
 * RecursionClass appending into dataTable, so it resets that field first.
 */
using System;
using System.Data;
using TalleLor.Components.DBProvider;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;

using TalleLor.Components.Business.Configs;
using System.Data.OleDb;


namespace TalleLor.Components.DBProvider
{
    /// <summary>
    /// This class contains methods for manipulating of Access 2000/2003.
    /// </summary>
    /// <remarks>
    /// Access 2000/2003 database should be your database.
    /// The class <strong>AccessDAL</strong> is derived from <strong>IDataProvider</strong> interface or abstract class.
    /// </remarks>
    public partial class AccessDAL : IDataProvider
    {
        #region Private Properties/Methords

        #region User

        /// <summary>
        /// 用户注册统计报表
        /// </summary>
        /// <param name="_group">权限组ID</param>
        /// <param name="year">年份</param>
        /// <param name="month">月份</param>
        /// <returns>包含统计信息的数据表</returns>
        public DataTable GetUserForStatistics(int _group, int year, int month)
        {
            // The query is chosen from three switches. A nonzero _group adds a GroupID filter.
            // With month and year both zero it counts per year; with only a year it counts per
            // month of that year; with a nonzero month it counts per day of that month. For year y
            // and month 3, each row has Year = y, Month = 3 and one Day/Count pair for each day
            // that had registrations.
            DataTable dt;
            if (_group == 0)
            {
                if (month == 0)
                {
                    if (year == 0)
                    {
                        sql = "SELECT (Year(JoinDate)) as [Year],Count(*) as [Count] FROM Cyvoria_User GROUP BY (Year(JoinDate)) Order By (Year(JoinDate)) ";//取得所有的月份条数统计 
                    }
                    else
                    {
                        // The year is repeated as a constant column so every row carries it, and
                        // the month is repeated the same way in the per-day queries.
                        sql = "SELECT " + year + " as [Year],(Month(JoinDate)) as [Month],Count(*) as [Count] FROM Cyvoria_User Where year(JoinDate) = " + year + " GROUP BY (Month(JoinDate)) Order By (Month(JoinDate))";//取得设定年份的条数统计
                    }
                }
                else
                {
                    sql = "SELECT " + year + " as [Year]," + month + " as [Month],(Day(JoinDate)) as [Day],Count(*) as [Count] FROM Cyvoria_User WHERE year(JoinDate) = " + year + " and Month(JoinDate) = " + month + " GROUP BY (Day(JoinDate)) Order By (Day(JoinDate))";//取得设定月份的条数统计

                }
            }
            else
            {
                if (month == 0)
                {
                    if (year == 0)
                    {
                        sql = "SELECT (Year(JoinDate)) as [Year],Count(*) as [Count] FROM Cyvoria_User WHERE (((Cyvoria_User.GroupID)=" + _group + ")) GROUP BY (Year(JoinDate)) Order By (Year(JoinDate)) ";//取得所有的月份条数统计 
                    }
                    else
                    {
                        sql = "SELECT " + year + " as [Year],(Month(JoinDate)) as [Month],Count(*) as [Count] FROM Cyvoria_User WHERE (((Cyvoria_User.GroupID)=" + _group + " and year(JoinDate) = " + year + ")) GROUP BY (Month(JoinDate)) Order By (Month(JoinDate))";//取得设定年份的条数统计
                    }
                }
                else
                {
                    sql = "SELECT " + year + " as [Year]," + month + " as [Month],(Day(JoinDate)) as [Day],Count(*) as [Count] FROM Cyvoria_User WHERE Cyvoria_User.GroupID=" + _group + " and year(JoinDate) = " + year + " and Month(JoinDate) = " + month + " GROUP BY (Day(JoinDate)) Order By (Day(JoinDate))";//取得设定月份的条数统计

                }
            }
            // The table starts as null and keeps that value if the query throws.
            dt = null;
            try
            {
                dt = AccHelper.ExecuteDataTable(sql);
            }
            catch
            {
                // Any exception from the query is caught and reported with Utils.Write(1), and the
                // method returns null, so callers must handle a null table.
                Utils.Write(1);
            }
            return dt;
        }
        /// <summary>
        /// 插入用户
        /// </summary>
        /// <param name="user">用户对象</param>
        /// <returns>为真表示成功</returns>
        public bool UserInsert(User user)
        {
            // OleDb binds parameters by position, not by name, so the array below must follow the
            // column order in this statement.
            sql = "Insert Into CYVORIA_User([Email], [PassWord], [BEmail], [JoinDate], [LoginCount], [GroupID], [Jifen], [LastLoginIP], [lastLoginTime], [AuthSetting], [SpecialPermission]) values(@Email, @PassWord, @BEmail, @JoinDate, @LoginCount, @GroupID, @Jifen, @LastLoginIP, @lastLoginTime, @AuthSetting, @SpecialPermission)";
            OleDbParameter[] parms = new OleDbParameter[11];
            parms[0] = new OleDbParameter("@Email", user.Email);
            parms[1] = new OleDbParameter("@PassWord", user.Password);
            parms[2] = new OleDbParameter("@BEmail", user.UserEmail);
            // Dates are passed as the text their ToString gives, not as date values.
            parms[3] = new OleDbParameter("@JoinDate", user.JoinDate.ToString());
            parms[4] = new OleDbParameter("@LoginCount", user.LoginCount);
            parms[5] = new OleDbParameter("@GroupID", user.GroupID);
            parms[6] = new OleDbParameter("@Jifen", user.Jifen);
            parms[7] = new OleDbParameter("@LastLoginIP", user.LastLoginIP);
            parms[8] = new OleDbParameter("@lastLoginTime", user.LastLoginTime.ToString());
            // A new user always starts with an empty AuthSetting string; UserUpdate is the method
            // that writes user.AuthSetting.SettingStr.
            parms[9] = new OleDbParameter("@AuthSetting", "");
            parms[10] = new OleDbParameter("@SpecialPermission", user.SpecialPermission);

            // A failure shows only as whatever ExecuteNonQuery throws; the true returned below
            // does not depend on the outcome.
            AccHelper.ExecuteNonQuery(sql, parms);
            return true;
        }
        /// <summary>
        /// 更新用户
        /// </summary>
        /// <param name="user">用户对象</param>
        /// <returns>为真表示成功</returns>
        public bool UserUpdate(User user)
        {
            // UserID comes last in this statement, so it must be the last parameter in the array.
            sql = "Update CYVORIA_User Set [Email] = @Email, [PassWord] = @PassWord, [BEmail] = @BEmail, [JoinDate] = @JoinDate, [LoginCount] = @LoginCount, [GroupID] = @GroupID, [Jifen] = @Jifen, [LastLoginIP] = @LastLoginIP, [lastLoginTime] = @lastLoginTime, [AuthSetting] = @AuthSetting, [SpecialPermission] = @SpecialPermission  Where [UserID] = @UserID ";
            OleDbParameter[] parms = new OleDbParameter[12];
            parms[0] = new OleDbParameter("@Email", user.Email);
            parms[1] = new OleDbParameter("@PassWord", user.Password);
            parms[2] = new OleDbParameter("@BEmail", user.UserEmail);
            parms[3] = new OleDbParameter("@JoinDate", user.JoinDate.ToString());
            parms[4] = new OleDbParameter("@LoginCount", user.LoginCount);
            parms[5] = new OleDbParameter("@GroupID", user.GroupID);
            parms[6] = new OleDbParameter("@Jifen", user.Jifen);
            parms[7] = new OleDbParameter("@LastLoginIP", user.LastLoginIP);
            parms[8] = new OleDbParameter("@lastLoginTime", user.LastLoginTime.ToString());
            parms[9] = new OleDbParameter("@AuthSetting", user.AuthSetting.SettingStr);

            // Indexes 10 and 11 are filled out of order, but only the array position counts for
            // binding: 10 is SpecialPermission and 11 is UserID, which matches the statement.
            parms[11] = new OleDbParameter("@UserID", user.ID);
            parms[10] = new OleDbParameter("@SpecialPermission", user.SpecialPermission);

            AccHelper.ExecuteNonQuery(sql, parms);
            return true;
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetUser()
        {
            // Rows are sorted by UserID from highest to lowest, and the result is also left in the
            // shared dataTable field.
            sql = "Select * From CYVORIA_User Order By UserID Desc";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        /// <summary>
        /// 表联合查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserAndGroup()
        {
            // Both tables have a GroupID column. The aliases expose the group side as GroupID1 and
            // restate the user side as GroupID. Because this is an inner join, only users whose
            // GroupID matches a group row are returned.
            sql = "Select *,g.GroupID as GroupID1 ,u.GroupID as GroupID from CYVORIA_User as u,CYVORIA_UserGroup as g where u.GroupID = g.GroupID";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }

        public DataTable GetUsers(string userIDs)
        {
            // userIDs is reduced to its integer parts first, so "3, x,7" queries IDs 3 and 7.
            sql = "select * from CYVORIA_User where UserID in (" + ToIdList(userIDs) + ")";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }

        /// <summary>
        /// 将逗号分隔的ID列表规范为只含整数的列表
        /// </summary>
        /// <param name="ids">逗号分隔的ID</param>
        /// <returns>逗号分隔的整数ID</returns>
        private static string ToIdList(string ids)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            // A null input is treated as empty text, and pieces that do not parse as an int,
            // including empty ones, are dropped.
            foreach (string s in (ids ?? "").Split(','))
            {
                int n;
                // Trim lets spaces around commas through; int.TryParse also accepts a leading
                // sign, so "-2" is kept.
                if (int.TryParse(s.Trim(), out n))
                {
                    list.Add(n.ToString());
                }
            }
            // Example: "0,4,abc, 9" gives "0,4,9", and input with no numbers gives an empty
            // string.
            return string.Join(",", list.ToArray());
        }
        /// <summary>
        /// 获取当天注册的用户
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetTodayRegisteredUsers()
        {
            // The range runs from midnight today to midnight tomorrow. Both dates are written into
            // Access # literals by DateTime.ToString. BETWEEN is inclusive, so a join at exactly
            // the next midnight also matches.
            sql = "Select * From Cyvoria_User Where JoinDate between #" + DateTime.Now.Date + "# and #" + DateTime.Now.Date.AddDays(1) + "# Order By UserID DESC";
            return AccHelper.ExecuteDataTable(sql);

        }

        /// <summary>
        /// 直接搜索，搜索email和效验email
        /// </summary>
        /// <param name="key">搜索关键词</param>
        /// <returns>搜到per用户数据表</returns>
        public DataTable SearchUser(string key)
        {
            // The user-group join is searched in memory rather than with a SQL LIKE.
            dataTable = GetUserAndGroup();
            if (dataTable != null)
            {
                // An empty key leaves every row visible. A null key passes this check and builds
                // the pattern '%%', which matches any non-null Email or BEmail.
                if (key != "")
                {
                    DataView dv = dataTable.DefaultView;
                    // Single quotes are doubled so the key stays inside the filter's string
                    // literal.
                    string filterKey = key == null ? null : key.Replace("'", "''");
                    // The filter is set on DefaultView only. The returned table still holds every
                    // row, and callers see the matches only through its DefaultView.
                    dv.RowFilter = " Email like '%" + filterKey + "%' or BEmail like '%" + filterKey + "%'";
                }
            }
            else
            {
                dataTable = null;
            }
            return dataTable;
        }

        /// <summary>
        /// 根据ID读取用户信息
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <returns>数据行</returns>
        public DataRow GetUser(int userID)
        {
            // userID is an int, so the value concatenated here is always a number.
            sql = "Select * from CYVORIA_User where userID =" + userID.ToString();

            return AccHelper.ExecuteDataRow(sql);
        }
        /// <summary>
        /// 根据email取出用户
        /// </summary>
        /// <param name="email">用户的email</param>
        /// <returns>数据行</returns>
        public DataRow GetUser(string email)
        {
            // The email passes through Utils.GetFilterSql before it is placed between the quotes.
            sql = "Select * from CYVORIA_User where Email ='" + Utils.GetFilterSql(email) + "'";
            return AccHelper.ExecuteDataRow(sql);
        }

        /// <summary>
        ///根据ID删除用户
        /// </summary>
        /// <param name="id">被删除用户的ID</param>
        /// <returns>为真表示成功</returns>
        public bool UserDelete(int id)
        {

            // The user row is deleted first, then that user's rows in the log, detail and
            // consignee tables, each with its own statement.
            sql = "Delete from CYVORIA_User where UserID =" + id;
            AccHelper.ExecuteNonQuery(sql);

            sql = "Delete from CYVORIA_Log where UserID = " + id;
            AccHelper.ExecuteNonQuery(sql);
            sql = "Delete from CYVORIA_UserDetail where UserID = " + id;
            AccHelper.ExecuteNonQuery(sql);
            sql = "Delete from CYVORIA_Consignee where UserID = " + id;
            AccHelper.ExecuteNonQuery(sql);
            // The cache entry named by dataLog is dropped so later reads of it go back to the
            // database.
            TalleLor.Components.Utility.Cache.RemoveCache(dataLog);
            return true;
        }

        /// <summary>
        /// 获取注册用户总数
        /// </summary>
        /// <returns>注册用户总数</returns>
        public int GetUserCount()
        {
            sql = "Select Count(*) From CYVORIA_User";
            // COUNT(*) yields a single value, which is converted here to int.
            return Convert.ToInt32(AccHelper.ExecuteScalar(sql));
        }
        #endregion

        #region Bulletin
        /// <summary>
        /// 获取公告列表
        /// </summary>
        /// <returns>包含公告列表的数据表</returns>
        public DataTable GetBulletin()
        {
            // The highest BulletinOrder comes first, which is where BulletinInsert places new
            // bulletins.
            sql = "Select * From CYVORIA_Bulletin order by BulletinOrder desc";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        /// <summary>
        /// 根据公告ID取得公告数据行
        /// </summary>
        /// <param name="bulletinID">公告ID</param>
        /// <returns>数据行</returns>
        public DataRow GetBulletin(int bulletinID)
        {
            sql = "Select * From CYVORIA_Bulletin where BulletinID = @BulletinID";
            return AccHelper.ExecuteDataRow(sql, new OleDbParameter("@BulletinID", bulletinID));
        }

        /// <summary>
        /// 主页上面的滚动公告
        /// </summary>
        /// <returns>数据视图</returns>
        public DataView GetIndexBulletin()
        {
            Config config = new Config();
            // The number of bulletins shown comes from the IndexBulletinCount setting, read on
            // every call through a new Config. It must be text that Convert.ToInt32 can read.
            listCount = Convert.ToInt32(config.BasicInfo[BasicConfigNames.IndexBulletinCount]);
            // This uses the same ordering as GetBulletin, cut to the first listCount rows.
            sql = "Select Top " + listCount + " * From CYVORIA_Bulletin order by BulletinOrder desc";
            dataTable = AccHelper.ExecuteDataTable(sql);
            if (dataTable != null)
            {
                dataView = dataTable.DefaultView;
            }
            else
            {
                dataView = null;
            }
            return dataView;
        }

        /// <summary>
        /// 插入公告
        /// </summary>
        /// <param name="bl">公告类</param>
        /// <returns>为ture表示成功</returns>
        public bool BulletinInsert(Bulletin bl)
        {
            sql = "Insert Into CYVORIA_Bulletin(BulletinTitle,BulletinContent,BulletinOrder,BulletinStart,BulletinEnd,JoinDate) values(@BulletinTitle,@BulletinContent,@BulletinOrder,@BulletinStart,@BulletinEnd,@JoinDate)";
            OleDbParameter[] parms = new OleDbParameter[6]
            {
				new OleDbParameter("@BulletinTitle",bl.Title) ,
				new OleDbParameter("@BulletinContent",bl.Content),
				new OleDbParameter("@BulletinOrder",bl.Order),
				new OleDbParameter("@BulletinStart",bl.StartTime.ToString()),
				new OleDbParameter("@BulletinEnd",bl.EndTime.ToString()),
				new OleDbParameter("@JoinDate",bl.JoinDate.ToString())
		};
            AccHelper.ExecuteNonQuery(sql, parms);

            // The new row is taken to be the one with the highest BulletinID.
            sql = "Select Top 1 * From CYVORIA_Bulletin Order BY BulletinID DESC";
            dataRow = AccHelper.ExecuteDataRow(sql);
            // BulletinOrder is set to the new ID, so the new bulletin sorts above earlier ones,
            // and the bl.Order that was inserted is replaced. Example: a new ID of 15 gives an
            // order of 15.
            sql = "Update CYVORIA_Bulletin Set BulletinOrder=" + dataRow["BulletinID"] + " Where BulletinID = @BulletinID";
            AccHelper.ExecuteNonQuery(sql, new OleDbParameter("@BulletinID", dataRow["BulletinID"]));
            return true;
        }

        /// <summary>
        /// 更新公告
        /// </summary>
        /// <param name="bl">公告类</param>
        /// <returns>为true表示成功</returns>
        public bool BulletinUpdate(Bulletin bl)
        {
            sql = "Update CYVORIA_Bulletin Set BulletinTitle=@BulletinTitle,BulletinContent=@BulletinContent,BulletinOrder=@BulletinOrder,BulletinStart=@BulletinStart,BulletinEnd=@BulletinEnd,JoinDate=@JoinDate Where BulletinID=@BulletinID";
            OleDbParameter[] parms = new OleDbParameter[7]
                {
				new OleDbParameter("@BulletinTitle",bl.Title) ,
				new OleDbParameter("@BulletinContent",bl.Content),
				new OleDbParameter("@BulletinOrder",bl.Order),
				new OleDbParameter("@BulletinStart",bl.StartTime.ToString()),
				new OleDbParameter("@BulletinEnd",bl.EndTime.ToString()),
				new OleDbParameter("@JoinDate",bl.JoinDate.ToString()),
				new OleDbParameter("@BulletinID",bl.ID)
		};
            AccHelper.ExecuteNonQuery(sql, parms);
            return true;
        }

        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="id">被删除公告的ID</param>
        /// <returns>为true表示成功</returns>
        public bool BulletinDelete(int id)
        {
            sql = "Delete From CYVORIA_Bulletin Where BulletinID=" + id;
            AccHelper.ExecuteNonQuery(sql);
            return true;
        }

        /// <summary>
        /// 交换公告顺序
        /// </summary>
        /// <param name="bl">公告对象</param>
        /// <param name="state">交换状态(Up,Down)</param>
        /// <returns>为true表示成功</returns>
        public bool SwitchBulletin(Bulletin bl, string state)
        {
            // All bulletins are reloaded, and the nearest neighbour in the chosen direction is
            // searched for in memory.
            dataTable = GetBulletin();
            if (state == "Up")
            {
                // "Up" takes the smallest order above bl.Order. Any other state, not only "Down",
                // takes the largest order below it.
                dataRows = dataTable.Select("BulletinOrder > " + bl.Order, " BulletinOrder ASC");
            }
            else
            {
                dataRows = dataTable.Select("BulletinOrder < " + bl.Order, " BulletinOrder DESC");
            }
            // Example: with orders 3, 5 and 8 and bl.Order 5, "Up" swaps with the row at 8, so bl
            // gets 8 and that row gets 5. At either end there is no neighbour and nothing changes.
            if (dataRows.Length > 0)
            {
                sql = "Update CYVORIA_Bulletin Set BulletinOrder=" + bl.Order + " Where BulletinID = " + dataRows[0]["BulletinID"];
                AccHelper.ExecuteNonQuery(sql);
                // bl.Order must match the stored order of bl, because it is written to the
                // neighbour without being read back.
                sql = "Update CYVORIA_Bulletin Set BulletinOrder=" + dataRows[0]["BulletinOrder"] + " Where BulletinID = " + bl.ID;
                AccHelper.ExecuteNonQuery(sql);
            }
            return true;
        }
        #endregion      


        #region Goods Class
        /// <summary>
        /// 获取商品分类目录
        /// </summary>
        /// <returns>包含商品分类目录的数据表</returns>
        public DataTable GetGoodsClass()
        {
            // Ascending Orders makes siblings come out in their stored order when RecursionClass
            // walks the tree.
            sql = "Select * From CYVORIA_Class Order By Orders Asc";
            DataTable dt = AccHelper.ExecuteDataTable(sql);
            if (dt != null)
            {
                // RecursionClass imports rows into the dataTable field, so that field must first
                // be an empty table with the same columns; the clone provides this. The return
                // value is that same field.
                dataTable = dt.Clone();
                dataTable = this.RecursionClass(dt, 0);
            }
            else
            {
                // Same column names as CYVORIA_Class, so callers get the expected schema when the
                // query returns nothing.
                dataTable = new DataTable();
                dataTable.Columns.Add("ClassID");
                dataTable.Columns.Add("ClassName");
                dataTable.Columns.Add("ParentID");
                dataTable.Columns.Add("RootID");
                dataTable.Columns.Add("ParentStr");
                dataTable.Columns.Add("Child");
                dataTable.Columns.Add("Depth");
                dataTable.Columns.Add("Hidden");
                dataTable.Columns.Add("Orders");
                dataTable.Columns.Add("articleClassID");
                dataTable.Columns.Add("templateClass");
                dataTable.Columns.Add("SPID");
                // NewRow only creates a detached row and does not add it, so this table has the
                // columns and no rows.
                dataTable.NewRow();
            }
            return dataTable;
        }
        /// <summary>
        /// 根据商品分类ID读取商品分类信息
        /// </summary>
        /// <param name="id">商品分类的ID</param>
        /// <returns>包含商品分类信息的数据行</returns>
        public DataRow GetGoodsClass(int id)
        {
            sql = "Select * From CYVORIA_Class Where ClassID = " + id;
            dataTable = AccHelper.ExecuteDataTable(sql);
            if (dataTable != null)
            {
                // The first row of the result is returned.
                dataRow = dataTable.Rows[0];
            }
            else
            {
                dataRow = null;
            }
            return dataRow;
        }
        public DataTable GetGoodsClassByIDs(int[] classIDs)
        {
            // Each ID is formatted from an int, so the IN list holds only numbers.
            string[] ids = new string[classIDs.Length];
            for (int i = 0; i < classIDs.Length; i++)
            {
                ids[i] = classIDs[i].ToString();
            }
            sql = "Select * From CYVORIA_Class where ClassID in (" + string.Join(",", ids) + ")";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        /// <summary>
        /// 根据父捷径目录的ID读取商品子分类目录
        /// </summary>
        /// <param name="parentID">父商品分类ID</param>
        /// <param name="count">记录个数</param>
        /// <param name="isShowHiddened">是显示隐藏分类</param>
        /// <returns>包含商品分类表</returns>
        public DataTable GetChildClass(int parentID, int count, bool isShowHiddened)
        {
            // A positive count adds TOP; zero or less returns every child.
            if (count > 0)
            {
                sql = "Select top " + count + " * From CYVORIA_Class where ParentID=" + parentID;
            }
            else
            {
                sql = "Select * From CYVORIA_Class where ParentID=" + parentID;
            }
            if (!isShowHiddened)
            {
                // This condition keeps only rows whose Hidden column is true. GoodsClassInsert
                // stores Category.Show in that column.
                sql += " and hidden= true";
            }
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        /// <summary>
        /// 递归获取商品分类的子分类信息表
        /// </summary>
        /// <remarks>
        /// <code>
        /// 使用方法：
        /// </code>
        /// <code>
        /// DataTable dt = RecursionClass(dt,0);
        /// </code>
        /// </remarks>
        /// <param name="dtl">数据表</param>
        ///<param name="id">父商品分类目录ID</param>
        /// <returns>排序后的子商品分类目录信息表</returns>
        public DataTable RecursionClass(DataTable dtl, int id)
        {
            // Each call takes the rows whose ParentID is id and appends them, each one followed at
            // once by its own subtree. The result is in depth-first order, with children right
            // after their parent. Example: roots 1 and 2, with 3 under 1, give 1, 3, 2.
            DataRow[] drl = dtl.Select("ParentID = " + id);

            foreach (DataRow dr in drl)
            {
                // ImportRow copies the row into the shared dataTable field, which the caller must
                // have prepared.
                dataTable.ImportRow(dr);
                // Columns are read by position: index 5 is Child and index 0 is ClassID, following
                // the column order of CYVORIA_Class. Only categories with descendants are descended
                // into.
                if (Convert.ToInt32(dr[5]) > 0)
                {
                    RecursionClass(dtl, Convert.ToInt32(dr[0]));
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 增加商品分类目录
        /// </summary>
        /// <param name="gClass">商品分类目录类</param>
        /// <returns>为true表示成功</returns>
        public bool GoodsClassInsert(Category gClass)
        {
            #region 第一遍插入并取新ID
            // The row is written with the caller's values first. RootID and Orders are corrected
            // below once the new ClassID is known. The Hidden column receives gClass.Show.
            sql = "Insert Into CYVORIA_Class([ClassName], [ParentID], [RootID], [ParentStr], [Child], [Depth], [Hidden], [Orders], [ArticleClassID], [TemplateClass], [SPID]) values(@ClassName, @ParentID, @RootID, @ParentStr, @Child, @Depth, @Hidden, @Orders, @ArticleClassID, @TemplateClass, @SPID)";
            OleDbParameter[] Parms = new OleDbParameter[11]
	            {
		        new OleDbParameter("@ClassName",gClass.Name),
		        new OleDbParameter("@ParentID",gClass.ParentID),
		        new OleDbParameter("@RootID",gClass.RootID),
		        new OleDbParameter("@ParentStr",gClass.ParentStr),
		        new OleDbParameter("@Child",gClass.Child),
		        new OleDbParameter("@Depth",gClass.Depth),
		        new OleDbParameter("@Hidden",gClass.Show),
		        new OleDbParameter("@Orders",gClass.Orders),
		        new OleDbParameter("@ArticleClassID",gClass.ArticleClassID),
		        new OleDbParameter("@TemplateClass",gClass.TemplateClass),
                new OleDbParameter("@SPID",gClass.SPID)
                };
            AccHelper.ExecuteNonQuery(sql, Parms);
            sql = "Select Top 1 ClassID From CYVORIA_Class Order BY ClassID DESC";
            // The newest row is taken to be the one with the highest ClassID.
            int id = Convert.ToInt32(AccHelper.ExecuteDataRow(sql)[0]);//读取出ID
            #endregion
            #region 第二遍更新顺序值
            // A top-level category becomes its own root and takes its ID as Orders. A child also
            // takes its ID as Orders but keeps the RootID it was given.
            if (gClass.ParentID == 0)
            {
                sql = "Update CYVORIA_Class Set RootID=" + id + ",Orders=" + id + " Where ClassID=" + id;
                AccHelper.ExecuteNonQuery(sql);
            }
            else
            {
                sql = "Update CYVORIA_Class set Orders=" + id + " Where ClassID=" + id;
                AccHelper.ExecuteNonQuery(sql);

                #region 将插入的分类的上级分类的子数+1
                // Every ID in the new category's ParentStr gains one descendant, so Child counts
                // all levels below a category. Example: ParentStr "0,4,9" adds 1 to categories 4
                // and 9, and to a row 0 if one exists.
                sql = "Update CYVORIA_Class Set Child = Child+1 Where ClassID in(" + ToIdList(gClass.ParentStr) + ")";
                AccHelper.ExecuteNonQuery(sql);
                #endregion
            }
            #endregion
            TalleLor.Components.Utility.Cache.RemoveCache(dataClass);
            return true;
        }

        /// <summary>
        /// 修改商品分类目录
        /// </summary>
        /// <param name="gClass">商品分类目录</param>
        /// <param name="cClass">当前的商品分类目录</param>
        /// <returns>为true表示成功</returns>
        public bool GoodsClassUpdate(Category gClass, Category cClass)
        {
            #region 将所有的原父栏目的子栏目删除或减去当前子栏目数
            // cClass is the category being moved, as it is stored now. Its subtree is cClass.Child
            // descendants plus itself, so each old ancestor loses cClass.Child + 1. Example: with
            // 2 descendants, each old ancestor loses 3.
            sql = "Update Cyvoria_Class Set child = child -" + (cClass.Child + 1) + " where classid in (" + ToIdList(cClass.ParentStr) + ")";
            AccHelper.ExecuteNonQuery(sql);
            #endregion

            #region 将要移动到的父栏目的所有子栏目都添加或加上当前子栏目数

            // gClass is the new parent: its own ID and the ancestors in its ParentStr gain the
            // same count.
            sql = "Update Cyvoria_Class Set child = child + " + (cClass.Child + 1) + " Where Classid in (" + ToIdList(gClass.ParentStr) + "," + gClass.ID + ")";
            AccHelper.ExecuteNonQuery(sql);
            #endregion

            #region 批量更新子栏目的父栏目字段
            // These start as the stored values and are replaced in the loop when the moved row
            // itself is reached.
            int newRootID = cClass.RootID;
            string newParentStr = cClass.ParentStr;
            int newDepth = cClass.Depth;
            // Wrapping parentstr in commas matches the ID only as a whole item, so ID 4 matches
            // ",4," but not ",14,". The OR adds the moved row itself.
            sql = "Select * From Cyvoria_Class Where ',' + parentstr + ',' like '%," + cClass.ID.ToString() + ",%' or classid = " + cClass.ID;
            dataTable = AccHelper.ExecuteDataTable(sql);
            if (dataTable != null)
            {
                // Every moved row shifts by the same depth delta. Example: moving a depth-2
                // category under a depth-0 parent gives 0 - 2 + 1 = -1, so it lands at depth 1 and
                // its descendants also rise one level.
                int depth = gClass.Depth - cClass.Depth + 1;
                int rootid = gClass.RootID;
                string parentstr = "";
                string template = gClass.TemplateClass;
                // A gClass.RootID of 0 is treated as a move to the top level. The moved category
                // becomes its own root, parentstr starts as "0", the delta drops one more level,
                // and the subtree keeps the moved category's template instead of the new parent's.
                if (gClass.RootID == 0)
                {
                    rootid = cClass.ID;
                    parentstr = "0";
                    depth--;
                    template = cClass.TemplateClass;
                }
                foreach (DataRow dr in dataTable.Rows)
                {
                    // At the top level, the moved category's path is just "0".
                    if (gClass.RootID == 0 && Convert.ToInt32(dr["ClassID"]) == cClass.ID)
                    {
                        parentstr = "0";
                    }
                    else
                    {
                        // The path from the moved category's own ID on is kept and the new
                        // ancestor path is put in front of it; the moved category's own path
                        // holds no such ID and becomes the new ancestor path alone. Moving 12
                        // (ParentStr "4") under 7 (ParentStr "0") gives 12 "0,7" and a
                        // descendant path "4,12,30" becomes "0,7,12,30".
                        string[] ids = Convert.ToString(dr["parentstr"]).Split(',');
                        int at = Array.IndexOf(ids, cClass.ID.ToString());
                        parentstr = gClass.ParentStr + "," + gClass.ID + (at < 0 ? "" : "," + String.Join(",", ids, at, ids.Length - at));
                    }
                    // Depth is changed relative to its current value in SQL, while the path and
                    // template are set outright; the two text values are passed as parameters.
                    sql = "Update Cyvoria_Class Set parentstr = @ParentStr,depth = depth +" + (depth) + ",rootid=" + rootid + ",templateClass=@TemplateClass WHere classid=" + dr["ClassID"];

                    AccHelper.ExecuteNonQuery(sql, new OleDbParameter[] {
                        new OleDbParameter("@ParentStr", parentstr ?? ""),
                        new OleDbParameter("@TemplateClass", template ?? "") });
                    // The new root, path and depth of the moved category are recorded for the
                    // full-row update below.
                    if (Convert.ToInt32(dr["ClassID"]) == cClass.ID)
                    {
                        newRootID = rootid;
                        newParentStr = parentstr ?? "";
                        // dr holds the depth as it was read before this loop's update, so adding
                        // depth gives the new value.
                        newDepth = Convert.ToInt32(dr["Depth"]) + depth;
                    }
                }
            }
            #endregion


            #region 更新当前分类信息
            sql = "Update CYVORIA_Class Set [ClassName] = @ClassName, [ParentID] = @ParentID, [RootID] = @RootID, [ParentStr] = @ParentStr, [Child] = @Child, [Depth] = @Depth, [Hidden] = @Hidden, [Orders] = @Orders, [ArticleClassID] = @ArticleClassID, [TemplateClass] = @TemplateClass, [SPID] = @SPID  Where [ClassID] = @ClassID ";
            // The moved category's final row is written here with the recomputed RootID, ParentStr
            // and Depth; its name and other settings come from cClass. ParentID becomes 0 for a
            // top-level move and gClass.ID otherwise.
            OleDbParameter[] parms = new OleDbParameter[12] {
                    new OleDbParameter("@ClassName",cClass.Name),
                    new OleDbParameter("@ParentID",gClass.RootID == 0 ? 0 : gClass.ID),
                    new OleDbParameter("@RootID",newRootID),
                    new OleDbParameter("@ParentStr",newParentStr),
                    new OleDbParameter("@Child",cClass.Child),
                    new OleDbParameter("@Depth",newDepth),
                    new OleDbParameter("@Hidden",cClass.Show),
                    new OleDbParameter("@Orders",cClass.Orders),
                    new OleDbParameter("@ArticleClassID",cClass.ArticleClassID),
                    new OleDbParameter("@TemplateClass",cClass.TemplateClass),
                    new OleDbParameter("@SPID",cClass.SPID) ,
                    new OleDbParameter("@ClassID",cClass.ID)};
            AccHelper.ExecuteNonQuery(sql, parms);
            #endregion

            #region 更新当前分类及其下级分类的SPID字段
            // The moved category's SPID is copied to every descendant, found with the same
            // whole-item ParentStr match as above.
            sql = "Update Cyvoria_Class Set SPID =" + cClass.SPID.ToString() + " Where ',' + parentstr + ',' like '%," + cClass.ID.ToString() + ",%' or classid = " + cClass.ID;
            AccHelper.ExecuteNonQuery(sql);
            #endregion

            return true;
        }

        /// <summary>
        /// 删除分类目录
        /// </summary>
        /// <param name="gc">商品分类目录类</param>
        /// <returns>为true表示成功</returns>
        public bool GoodsClassDelete(Category gc)
        {
            // A top-level category has no ancestors to adjust, so only its own row is deleted.
            if (gc.ParentID == 0)
            {
                sql = "Delete * From Cyvoria_Class Where ClassID = " + gc.ID;
                AccHelper.ExecuteNonQuery(sql);
            }
            else
            {
                //减小父类子数
                sql = "Update Cyvoria_Class Set Child = Child - " + (gc.Child + 1) + " Where ClassID in (" + ToIdList(gc.ParentStr) + ")";
                // Each ancestor in ParentStr loses the deleted category and all its descendants,
                // gc.Child + 1 in all.
                AccHelper.ExecuteNonQuery(sql);
                //删除分类
                sql = "Delete * From Cyvoria_Class Where ClassID = " + gc.ID;
                // Only the row with gc.ID is removed by this statement.
                AccHelper.ExecuteNonQuery(sql);
            }
            TalleLor.Components.Utility.Cache.RemoveCache(dataClass);
            return true;
        }

        /// <summary>
        /// 交换分类目录排序
        /// </summary>
        /// <param name="id">捷径目录ID</param>
        /// <param name="parentid">父捷径目录ID</param>
        /// <param name="orders">捷径目录排序号</param>
        /// <param name="taxis">交换状态
        /// <para></para>
        /// 1 向上交换
        /// <para></para>
        /// -1 向下交换
        /// </param>
        public void SwitchGoodsClass(int id, int parentid, int orders, int taxis)
        {
            // Only siblings under the same parentid are searched. A taxis of 1 picks the next
            // higher Orders, and any other value picks the next lower.
            if (taxis == 1)
            {
                sql = "Select top 1 * From CYVORIA_Class Where ParentID = " + parentid + " and orders >" + orders + " order by Orders asc ";
            }
            else
            {
                sql = "Select top 1 * From CYVORIA_Class Where ParentID = " + parentid + " and orders < " + orders + " order by Orders desc ";
            }

            dataTable = AccHelper.ExecuteDataTable(sql);//获取数据
            if (dataTable != null)
            {
                if (dataTable.Rows.Count != 0)
                {
                    // The two Orders values are swapped: the neighbour takes orders, and category
                    // id takes the neighbour's old value. orders must be the stored value for id,
                    // because it is not read back.
                    sql = "Update CYVORIA_Class set orders = " + orders + " Where ClassID=" + dataTable.Rows[0]["ClassID"];
                    AccHelper.ExecuteNonQuery(sql);//交换两个分类goods
                    sql = "Update CYVORIA_Class set orders = " + dataTable.Rows[0]["Orders"] + " Where ClassID = " + id;
                    AccHelper.ExecuteNonQuery(sql);
                }
            }
            // The category cache is cleared even when no neighbour was found.
            TalleLor.Components.Utility.Cache.RemoveCache(dataClass);
        }

        /// <summary>
        /// 取得父商品分类目录
        /// </summary>
        /// <param name="gs">商品分类目录</param>
        /// <returns>包含分类信息的数据视图</returns>
        public DataView GetParentsClasses(Category gs)
        {
            sql = "";
            // ParentStr is reduced to its integer IDs and then split into the shared array field.
            str = ToIdList(gs.ParentStr);
            array = str.Split(',');
            // Each ID is followed by a comma, and the trailing comma is cut off below.
            for (int i = 0; i < array.Length; i++)
                sql += array[i].ToString() + ",";
            if (sql != "")
                sql = " select * from CYVORIA_Class where ClassID in (" + sql.Substring(0, sql.Length - 1) + ") order by Len(ParentStr)";
            dataTable = AccHelper.ExecuteDataTable(sql);
            if (dataTable != null)
                dataView = dataTable.DefaultView;
            else
                dataView = null;
            // This read also clears the category cache.
            TalleLor.Components.Utility.Cache.RemoveCache(dataClass);
            return dataView;
        }

        #endregion

        #region 商品管理
        /// <summary>
        /// Goods rows are left-joined to their extension rows, so goods with no extension still
        /// appear, with a null GID. GID carries the extension's GoodsID under its own name.
        /// </summary>
        public DataTable GetAllGoodsAndExtend()
        {
            // Rows sort by GoodsTop descending, then GoodsTopTime ascending, then GoodsID from
            // highest to lowest.
            sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID order by GoodsTop Desc,GoodsTopTime Asc,g.GoodsID Desc";     
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        #endregion
       
        #endregion
        #region Protected properties/mehtods
        protected DbObject db;
        /// <summary>
        /// A scratch row used by BulletinInsert and GetGoodsClass(int); each overwrites it before
        /// use.
        /// </summary>
        protected DataRow dataRow;
        /// <summary>
        /// Holds the last view returned by GetIndexBulletin or GetParentsClasses.
        /// </summary>
        protected DataView dataView;
        protected IDataReader Reader;
        /// <summary>
        /// Holds the neighbour candidates found by SwitchBulletin.
        /// </summary>
        protected DataRow[] dataRows;
        protected object dataCache;//用于存取临时数据

        #endregion

        /// <summary>
        /// Statement text shared by every method here. Each method assigns it before running a
        /// query, so after a call it holds that call's last statement.
        /// </summary>
        private string sql;
        /// <summary>
        /// Holds the ancestor IDs split out by GetParentsClasses.
        /// </summary>
        private string[] array;
        /// <summary>
        /// The bulletin count that GetIndexBulletin reads from configuration.
        /// </summary>
        private int listCount;
    }
}
