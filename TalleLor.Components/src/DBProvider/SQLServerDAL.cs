/*
 * Provides SQL Server data access for users, bulletins, goods classes and goods. Most methods fill
 * a SqlParameter array and put an @Action string in it to pick a branch of a shared select
 * procedure. They pass the array to Db and return the table, row or scalar it gives back. Writes
 * mostly go through their own insert, update and delete procedures and return either true or
 * whether exactly one row changed. Goods classes form a tree stored as ParentID, RootID, Depth, a
 * Child count and a comma-separated ParentStr of ancestor IDs: GetGoodsClass reads the tree flat
 * and RecursionClass orders it, while GoodsClassUpdate moves a whole subtree with plain SQL text.
 * The sql and dataTable fields are working state that each call overwrites, and UserDelete and the
 * class insert, delete and reorder methods clear a cache entry afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.DBProvider
{
    public partial class SQLServerDAL:IDataProvider
    {
        protected DbObject db;

        protected DataRow dataRow;
        protected DataView dataView;
        protected IDataReader Reader;
        protected DataRow[] dataRows;

        protected object dataCache;
        /// <summary>
        /// SQL text built by the class methods; each statement replaces the previous one before it
        /// is run.
        /// </summary>
        private string sql;
        /// <summary>
        /// Pieces of a ParentStr split on commas, set by GetParentsClasses.
        /// </summary>
        private string[] array;
        private int listCount;
        #region User 操作方法
        /// <summary>
        /// 按组统计
        /// </summary>
        public DataTable GetUserForStatistics(int _group,int year,int month)
        {
            // Every lookup on users goes to this one procedure; @Action picks the branch, here a
            // count by group for one month of one year.
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
           {
                  new SqlParameter("@Action"    , SqlDbType.NVarChar,50)
                , new SqlParameter("@GroupID"   , SqlDbType.Int,4)
                , new SqlParameter("@Month"     , SqlDbType.Int,4)
                , new SqlParameter("@Year"      , SqlDbType.Int,4)
           };
            // Values are set by array index, so each index must match the parameter's place in the
            // list above.
            parms[0].Value = "ByAnalysis";
            parms[1].Value = _group;
            parms[2].Value = month;
            parms[3].Value = year;
            return Db.ExecuteDataTable(storedProcName, parms);
        }

        /// <summary>
        /// 添加
        /// </summary>
        public bool UserInsert(TalleLor.Components.Business.User user)
        {
            string storedProcName = "CYVORIA_User_Insert";
            SqlParameter[] parms =
           {
                  new SqlParameter("@Email"           , SqlDbType.NVarChar)
                , new SqlParameter("@PassWord"        , SqlDbType.NVarChar)
                , new SqlParameter("@BEmail"          , SqlDbType.NVarChar)
                , new SqlParameter("@JoinDate"        , SqlDbType.DateTime)
                , new SqlParameter("@LoginCount"      , SqlDbType.Int,4)
                , new SqlParameter("@GroupID"         , SqlDbType.Int,4)
                , new SqlParameter("@Jifen"           , SqlDbType.Int,4)
                , new SqlParameter("@UserName"        , SqlDbType.VarChar, 15)
                , new SqlParameter("@LastLoginIP"     , SqlDbType.NVarChar)
                , new SqlParameter("@lastLoginTime"   , SqlDbType.DateTime)
                , new SqlParameter("@AuthSetting"     , SqlDbType.Text)
                , new SqlParameter("@SpecialPermission",SqlDbType.Int,4)
                , new SqlParameter("@UserID"          , SqlDbType.Int,4)
           };

            // Parameters are bound to the procedure by name, so only the index-to-value pairing
            // below has to line up with the list above.
            parms[0].Value = user.Email;
            parms[1].Value = user.Password;
            parms[2].Value = user.UserEmail;
            parms[3].Value = user.JoinDate;
            parms[4].Value = user.LoginCount;
            parms[5].Value = user.GroupID;
            parms[6].Value = user.Jifen;
            // @UserName and @AuthSetting are always sent as empty strings, whatever the User
            // object holds.
            parms[7].Value = "";
            parms[8].Value = user.LastLoginIP;
            parms[9].Value = user.LastLoginTime;
            parms[10].Value = "";
            parms[11].Value = user.SpecialPermission;
            parms[12].Value = user.ID;
            // Output direction lets the procedure write the new user ID back into parms[12].
            parms[12].Direction = ParameterDirection.Output;
            Db.ExecuteNonQuery(storedProcName, CommandType.StoredProcedure, parms);

            // Returns true whenever the call finishes without throwing; the number of rows
            // affected is not checked.
            return true;

        }
        
        /// <summary>
        /// 更新
        /// </summary>
        public bool UserUpdate(TalleLor.Components.Business.User user)
        {
            string storedProcName = "CYVORIA_User_Update";
            SqlParameter[] parms =
           {
                  new SqlParameter("@Email"           , SqlDbType.NVarChar)
                , new SqlParameter("@PassWord"        , SqlDbType.NVarChar)
                , new SqlParameter("@BEmail"          , SqlDbType.NVarChar)
                , new SqlParameter("@JoinDate"        , SqlDbType.DateTime)
                , new SqlParameter("@LoginCount"      , SqlDbType.Int,4)
                , new SqlParameter("@GroupID"         , SqlDbType.Int,4)
                , new SqlParameter("@Jifen"           , SqlDbType.Int,4)
                , new SqlParameter("@UserName"        , SqlDbType.VarChar, 15)
                , new SqlParameter("@LastLoginIP"     , SqlDbType.NVarChar)
                , new SqlParameter("@lastLoginTime"   , SqlDbType.DateTime)
                , new SqlParameter("@AuthSetting"     , SqlDbType.Text)
                , new SqlParameter("@SpecialPermission",SqlDbType.Int,4)
                , new SqlParameter("@UserID"          , SqlDbType.Int,4)
           };

            parms[0].Value = user.Email;
            parms[1].Value = user.Password;
            parms[2].Value = user.UserEmail;
            parms[3].Value = user.JoinDate;
            parms[4].Value = user.LoginCount;
            parms[5].Value = user.GroupID;
            parms[6].Value = user.Jifen;
            parms[7].Value = "";
            parms[8].Value = user.LastLoginIP;
            parms[9].Value = user.LastLoginTime;
            parms[10].Value = "";
            parms[11].Value = user.SpecialPermission;
            // Here @UserID stays an input and picks the row to update.
            parms[12].Value = user.ID;

            // As in UserInsert, success means only that no exception was thrown.
            Db.ExecuteNonQuery(storedProcName, CommandType.StoredProcedure, parms);
            
            return true;

        }
        
        /// <summary>
        /// 获得用户列表
        /// </summary>
        /// <returns>返回用户列表</returns>
        public DataTable GetUser()
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action",SqlDbType.NVarChar,50)
            };
            // No filter is sent, so the result holds every user row the procedure returns for this
            // action.
            parms[0].Value = "GetAllUser";
            return Db.ExecuteDataTable(storedProcName, parms);
        }

        /// <summary>
        /// 获取用户列表和用户组
        /// </summary>
        public DataTable GetUserAndGroup()
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                  new SqlParameter("@Action", SqlDbType.NVarChar, 50)
            };
            parms[0].Value = "GetAllUserAndGroup";
            return Db.ExecuteDataTable(storedProcName, parms);
        }
        
        public DataTable GetUsers(string userIDs)
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action"   , SqlDbType.NVarChar,50)
                ,new SqlParameter("@UserIDs"  , SqlDbType.NVarChar)
            };
            parms[0].Value = "ByUserIDs";
            // userIDs goes through unchanged as one string, for example "3,8,12"; its format is
            // left to the procedure.
            parms[1].Value = userIDs;
            return Db.ExecuteDataTable(storedProcName, parms);
        }

        /// <summary>
        /// 今日注册的用户
        /// </summary> 
        public DataTable GetTodayRegisteredUsers()
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action",SqlDbType.NVarChar,50)
            };
            parms[0].Value = "GetTodayRegistered";
            return Db.ExecuteDataTable(storedProcName, parms);
        }
        
        /// <summary>
        /// 搜索用户
        /// </summary>
        /// <param name="key">查询关键字</param>
        public DataTable SearchUser(string key)
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action",SqlDbType.NVarChar ,50)
                ,new SqlParameter("@SearchKey",SqlDbType.NVarChar)
            };
            parms[0].Value = "Search";
            // The key goes through Utils.GetFilterSql before it is bound to @SearchKey.
            parms[1].Value = Utils.GetFilterSql(key);
            return Db.ExecuteDataTable(storedProcName, parms);
        }
        
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public DataRow GetUser(int userID)
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@UserID",SqlDbType.Int ,4)
            };
            // Only @UserID is sent and no @Action is set, unlike the other calls to this
            // procedure.
            parms[0].Value = userID;
            return Db.ExecuteDataRow(storedProcName, parms);
        }

        public DataRow GetUser(string email)
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action", SqlDbType.NVarChar, 50)
                ,new SqlParameter("@Email",  SqlDbType.NVarChar)
            };
            parms[0].Value = "GetOneUserByEmail";
            // ExecuteDataRow turns the result into a single DataRow, matched on @Email.
            parms[1].Value = email;
            return Db.ExecuteDataRow(storedProcName, parms);
        }
       
        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="id">用户ID</param>
        public bool UserDelete(int id)
        {
            string storedProcName = "CYVORIA_User_Delete";
            SqlParameter[] parms =
            {
                 new SqlParameter("@UserID",SqlDbType.Int,4)
            };
            parms[0].Value = id;
            // The row count is not checked; after the delete the dataLog cache entry is dropped.
            Db.ExecuteNonQuery(storedProcName, parms);
            Cache.RemoveCache(dataLog);
            return true;
        }
        
        /// <summary>
        /// 获得会员数量
        /// </summary>
        /// <returns>会员数量</returns>
        public int GetUserCount()
        {
            string storedProcName = "CYVORIA_User_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action",SqlDbType.NVarChar ,50)
            };
            parms[0].Value = "GetUserCount";
            // Convert.ToInt32 turns a null scalar into 0, but a DBNull value would throw
            // InvalidCastException.
            return Convert.ToInt32(Db.ExecuteScalar(storedProcName, parms));
        }

        #endregion

        #region 公告方法

        /// <summary>
        /// 获取所有公告列表
        /// </summary>
        public DataTable GetBulletin()
        {
            string storedProcName = "CYVORIA_Bulletin_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action"    , SqlDbType.NVarChar  , 50)
            };
            parms[0].Value = "GetAllBulletin";
            return Db.ExecuteDataTable(storedProcName, parms);
        }

        /// <summary>
        /// 获取单条公告
        /// </summary>
        public DataRow GetBulletin(int bulletinID)
        {
            string storedProcName = "CYVORIA_Bulletin_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@BulletinID",SqlDbType.Int ,4)
            };
            // As with GetUser(int), the row is picked by the ID parameter alone, with no @Action.
            parms[0].Value = bulletinID;
            return Db.ExecuteDataRow(storedProcName, parms);
        }
        
        /// <summary>
        /// 获取首页公告列表
        /// </summary>
        public DataView GetIndexBulletin()
        {
            Config cs = new Config();
            // The configured value is converted to an integer; text that isn't a number makes
            // Convert.ToInt32 throw before any query runs.
            listCount = Convert.ToInt32(cs.BasicInfo[Business.Configs.BasicConfigNames.IndexBulletinCount]);
            string storedProcName = "CYVORIA_Bulletin_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action", SqlDbType.NVarChar, 50)
                ,new SqlParameter("@TopNumber", SqlDbType.Int,4)
             };
            parms[0].Value = "ForIndexPage";
            parms[1].Value = listCount;
            DataTable dt = Db.ExecuteDataTable(storedProcName, parms);
            // Replacing a null result with an empty table means callers always get a DataView,
            // possibly with no rows.
            if (dt == null) dt = new DataTable();
            return dt.DefaultView;
        }

        /// <summary>
        /// 添加公告
        /// </summary>
        public bool BulletinInsert(Bulletin bl)
        {
            string storedProcName = "CYVORIA_Bulletin_Insert";
            SqlParameter[] parms =
            {
                 new SqlParameter("@BulletinID"       , SqlDbType.Int,4)
                ,new SqlParameter("@BulletinTitle"    , SqlDbType.NVarChar)
                ,new SqlParameter("@BulletinContent"  , SqlDbType.NVarChar)
                ,new SqlParameter("@BulletinOrder"    , SqlDbType.Int,4)
                ,new SqlParameter("@BulletinStart"    , SqlDbType.DateTime)
                ,new SqlParameter("@BulletinEnd"      , SqlDbType.DateTime)
                ,new SqlParameter("@JoinDate"         , SqlDbType.DateTime)
            };
            // @BulletinID receives the new ID from the procedure; no input value is set for it.
            parms[0].Direction = ParameterDirection.Output;
            parms[1].Value = bl.Title;
            parms[2].Value = bl.Content;
            parms[3].Value = bl.Order;
            parms[4].Value = bl.StartTime;
            parms[5].Value = bl.EndTime;
            parms[6].Value = bl.JoinDate;

            // True only if the procedure reports exactly one affected row; 0 rows, or several,
            // give false.
            return Db.ExecuteNonQuery(storedProcName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 更新公告
        /// </summary>
        public bool BulletinUpdate(Bulletin bl)
        {
            string storedProcName = "CYVORIA_Bulletin_Update";
            SqlParameter[] parms =
            {
                 new SqlParameter("@BulletinID"       , SqlDbType.Int,4)
                ,new SqlParameter("@BulletinTitle"    , SqlDbType.NVarChar)
                ,new SqlParameter("@BulletinContent"  , SqlDbType.NVarChar)
                ,new SqlParameter("@BulletinOrder"    , SqlDbType.Int,4)
                ,new SqlParameter("@BulletinStart"    , SqlDbType.DateTime)
                ,new SqlParameter("@BulletinEnd"      , SqlDbType.DateTime)
                ,new SqlParameter("@JoinDate"         , SqlDbType.DateTime)
            };

            // @BulletinID identifies the row to change; the other six values overwrite its fields.
            parms[0].Value = bl.ID;
            parms[1].Value = bl.Title;
            parms[2].Value = bl.Content;
            parms[3].Value = bl.Order;
            parms[4].Value = bl.StartTime;
            parms[5].Value = bl.EndTime;
            parms[6].Value = bl.JoinDate;

            return Db.ExecuteNonQuery(storedProcName, CommandType.StoredProcedure, parms) == 1;
        }
        
        /// <summary>
        /// 删除公告
        /// </summary>
        /// <param name="id">公告ID</param>
        public bool BulletinDelete(int id)
        {
            string storedProcName = "CYVORIA_Bulletin_Delete";
            SqlParameter[] parms =
            {
                 new SqlParameter("@BulletinID"       , SqlDbType.Int,4)
            };
            parms[0].Value = id;
            // False when no bulletin with that ID was deleted.
            return Db.ExecuteNonQuery(storedProcName,parms) == 1;
        }
        
        /// <summary>
        /// 公告上移下移
        /// </summary>
        /// <param name="state">移动方向</param>
        public bool SwitchBulletin(Bulletin bl, string state)
        {
            string storedProcName = "CYVORIA_Bulletin_Update";
            SqlParameter[] parms =
            {
                 new SqlParameter("@BulletinID",SqlDbType.Int,4)
            ,new SqlParameter("@State",SqlDbType.NVarChar)
            ,new SqlParameter("@BulletinOrder",SqlDbType.Int,4)
            ,new SqlParameter("@Action",SqlDbType.NVarChar,10)
             };
            // The bulletin's current ID and order, plus the direction in state, are sent to the
            // update procedure's "Switch" branch, which does the move.
            parms[0].Value = bl.ID;
            parms[1].Value = state;
            parms[2].Value = bl.Order;
            parms[3].Value = "Switch";
            // The scalar result is ignored and the method always returns true if no exception is
            // thrown.
            Db.ExecuteScalar(storedProcName, CommandType.StoredProcedure, parms);
            return true;
        }

        #endregion

        #region Class 操作方法

        /// <summary>
        /// 得到商品类别
        /// </summary>
        public DataTable GetGoodsClass()
        {
            string storedProcName = "CYVORIA_Class_Select";
            SqlParameter[] parms =
            {
                  new SqlParameter("@Action", SqlDbType.NVarChar, 50)
            };
            // Classes come back as a flat list; the tree order is rebuilt below.
            parms[0].Value = "GetAllClass";
            DataTable dt = Db.ExecuteDataTable(storedProcName, parms);
            if (dt != null)
            {
                // Clone copies only the schema, giving RecursionClass an empty table to append
                // rows into; this must happen before the recursion starts.
                dataTable = dt.Clone();
                // Starting from parent 0 yields depth-first order. Example: A (ID 1, parent 0,
                // child 1), B (ID 2, parent 1), C (ID 3, parent 0) come out as A, B, C.
                dataTable = RecursionClass(dt, 0);
            }
            else
            {
                // With no result, a table with the expected column names is returned so callers
                // still find the columns.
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
                // NewRow creates a row without adding it, so this table has columns but no rows.
                dataTable.NewRow();
            }
            return dataTable;
        }
        
        /// <summary>
        /// 按商品类别ID得到商品类别
        /// </summary>
        public DataRow GetGoodsClass(int id)
        {
            string storedProcName = "CYVORIA_Class_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@ClassID"       , SqlDbType.Int , 4)
            };
            parms[0].Value = id;
            // Only @ClassID is sent; the row comes from ExecuteDataRow.
            return Db.ExecuteDataRow(storedProcName, parms);
        }

        /// <summary>
        /// 得到商品类别数据
        /// </summary>
        public DataTable GetGoodsClassByIDs(int[] classIDs)
        {
            // The IDs become one comma list, for example {3, 7} becomes "3,7"; an empty array
            // sends an empty string and a null array throws at Length.
            string[] strIDs = new string[classIDs.Length];
            for (int i = 0; i < classIDs.Length; i++)
            {
                strIDs[i] = classIDs[i].ToString();
            }

            string storedProcName = "CYVORIA_Class_Select";
            SqlParameter[] parms =
            {
                  new SqlParameter("@ClassIDs", SqlDbType.NVarChar)
                , new SqlParameter("@Action", SqlDbType.NVarChar, 50)
            };
            parms[0].Value = String.Join(",", strIDs);
            parms[1].Value = "ByClassIDs";
            return Db.ExecuteDataTable(storedProcName, parms);
        }
        
        /// <summary>
        /// 按ParentID查询出子类
        /// </summary>
        public DataTable GetChildClass(int parentID, int count, bool isShowHiddened)
        {
            // The parameter order in this array does not matter to the procedure; it matters only
            // for the index-based assignments below.
            string storedProcName = "CYVORIA_Class_Select";
            SqlParameter[] parms =
            {
              new SqlParameter("@ParentID", SqlDbType.Int , 4)
              , new SqlParameter("@count", SqlDbType.Int, 4)
              , new SqlParameter("@isShowHiddened", SqlDbType.Bit)
              ,new SqlParameter("@Action", SqlDbType.NVarChar, 50)
            };
            parms[0].Value = parentID;
            parms[1].Value = count;
            parms[2].Value = isShowHiddened;
            parms[3].Value = "GetChildClass";
            return Db.ExecuteDataTable(storedProcName, parms);
        }

        /// <summary>
        /// Appends every row under parent id to the shared dataTable field, each followed at once
        /// by its own descendants, and returns that same table from every level.
        /// </summary>
        public DataTable RecursionClass(DataTable dtl, int id)
        {
            // Within one parent, rows keep the order Select returns them in.
            DataRow[] drl = dtl.Select("ParentID = " + id);
            foreach (DataRow dr in drl)
            {
                dataTable.ImportRow(dr);
                // dr[0] and dr[5] are read by position; in the fallback schema of GetGoodsClass
                // they are ClassID and Child. Only rows with a positive Child trigger another
                // Select. ParentID links must form a tree, because a cycle with positive Child
                // counts would recurse until the stack overflows.
                if (Convert.ToInt32(dr[5]) > 0)
                {
                    RecursionClass(dtl, Convert.ToInt32(dr[0]));
                }
            }
            return dataTable;
        }

       
        /// <summary>
        /// 增加新的商品类别
        /// </summary>
        public bool GoodsClassInsert(Category gClass)
        {
            string storedProcName = "CYVORIA_Class_Insert";
            SqlParameter[] parms =
            {
                 new SqlParameter("@ClassID"        , SqlDbType.Int , 4)
                ,new SqlParameter("@ClassName"      , SqlDbType.NVarChar)
                ,new SqlParameter("@ParentID"       , SqlDbType.Int , 4)
                ,new SqlParameter("@RootID"         , SqlDbType.Int , 4)
                ,new SqlParameter("@ParentStr"      , SqlDbType.NVarChar)
                ,new SqlParameter("@Child"          , SqlDbType.Int,4)
                ,new SqlParameter("@Depth"          , SqlDbType.Int,4)
                /*显示标志 1显示 0 不显示*/
                ,new SqlParameter("@Hidden"         , SqlDbType.Int , 4)
                ,new SqlParameter("@Orders"         , SqlDbType.Int, 4)
                ,new SqlParameter("@ArticleClassID" , SqlDbType.Int, 4)
                ,new SqlParameter("@TemplateClass"  , SqlDbType.NVarChar)
                ,new SqlParameter("@SPID"           , SqlDbType.Int , 4)
            };
            // @ClassID comes back from the procedure as the new class's ID.
            parms[0].Direction = ParameterDirection.Output;
            parms[1].Value = gClass.Name;
            parms[2].Value = gClass.ParentID;
            parms[3].Value = gClass.RootID;
            parms[4].Value = gClass.ParentStr;
            parms[5].Value = gClass.Child;
            parms[6].Value = gClass.Depth;
            // Show fills @Hidden, whose comment above gives 1 for shown and 0 for hidden.
            parms[7].Value = gClass.Show;
            parms[8].Value = gClass.Orders;
            parms[9].Value = gClass.ArticleClassID;
            parms[10].Value = gClass.TemplateClass;
            parms[11].Value = gClass.SPID;
            Db.ExecuteNonQuery(storedProcName, CommandType.StoredProcedure, parms);
            // Runs after the insert so the next read of the class list misses the cache.
            Cache.RemoveCache(dataClass);
            return true;
        }
        
        /// <summary>
        /// 修改商品类别
        /// </summary>
        public bool GoodsClassUpdate(Category gClass, Category cClass)
        {
            // cClass is the class being moved, with its old position; gClass is the new parent.
            // Child counts every descendant, so each old ancestor loses Child + 1 (the subtree
            // plus the class itself), and each new ancestor, gClass included, gains the same
            // amount.
            sql = "Update Cyvoria_Class Set child = child -" + (cClass.Child + 1) + " where classid in (" + ToIdList(cClass.ParentStr) + ")";
            Db.ExecuteNonQuery(this.sql);
            sql = "Update Cyvoria_Class Set child = child + " + (cClass.Child + 1) + " Where Classid in (" + ToIdList(gClass.ParentStr) + "," + gClass.ID + ")";
            Db.ExecuteNonQuery(this.sql);
            // Wrapping parentstr in commas matches whole IDs only: for ID 5, ",0,2,5," matches but
            // ",0,15," does not. The result is the moved class plus all its descendants.
            sql = "Select * From Cyvoria_Class Where ',' + parentstr + ',' like '%," + cClass.ID.ToString() + ",%' or classid = " + cClass.ID;
            dataTable = Db.ExecuteDataTable(this.sql);
            int pid = 0;
            if (dataTable != null)
            {
                // Depth shift for the whole subtree, for example a class at depth 2 moved under a
                // parent at depth 0 shifts by -1 and lands at depth 1.
                int depth = gClass.Depth - cClass.Depth + 1;
                int rid = gClass.RootID;
                pid = gClass.ID;
                string parentstr = "";
                string parentModel = gClass.TemplateClass;
                // A gClass with RootID 0 means a move to top level: the moved class becomes its
                // own root, gets no parent, drops one more level and keeps its own template.
                if (gClass.RootID == 0)
                {
                    rid = cClass.ID; pid = 0; parentstr = "0"; depth = depth - 1; parentModel = cClass.TemplateClass;
                }
                foreach (DataRow dr in dataTable.Rows)
                {
                    // In the top-level case, the moved class's own row is written with ParentStr
                    // "0", whatever the row order.
                    if (gClass.RootID == 0 && Convert.ToInt32(dr["ClassID"]) == cClass.ID)
                        parentstr = "0";
                    else
                    {
                        // Keep the path from the moved class's own ID on and put the new ancestor
                        // path in front; the moved class's own path holds no such ID and becomes
                        // the new ancestor path alone.
                        string[] ids = Convert.ToString(dr["parentstr"]).Split(',');
                        // Example: moving class 5 (ParentStr "0,2") under class 7 (ParentStr
                        // "0,3"); its child row "0,2,5" has "5" at index 2 and becomes "0,3,7,5",
                        // while class 5's own row becomes "0,3,7".
                        int at = Array.IndexOf(ids, cClass.ID.ToString());
                        parentstr = gClass.ParentStr + "," + gClass.ID + (at < 0 ? "" : "," + String.Join(",", ids, at, ids.Length - at));
                    }
                    // Every row in the subtree takes the new root and the parent template; the
                    // text fields are bound as parameters and the numbers are inserted directly.
                    this.sql = "Update Cyvoria_Class Set parentstr = @ParentStr,depth = depth +" + depth + ",rootid=" + rid + ",templateClass=@TemplateClass WHere classid=" + dr["ClassID"];
                    SqlParameter[] rowParms =
                    {
                         new SqlParameter("@ParentStr"     , SqlDbType.NVarChar)
                        ,new SqlParameter("@TemplateClass" , SqlDbType.NVarChar)
                    };
                    rowParms[0].Value = parentstr ?? "";
                    rowParms[1].Value = parentModel ?? "";
                    Db.ExecuteNonQuery(this.sql, CommandType.Text, rowParms);
                }
            }
            // pid is the new parent, or 0 for a top-level move or a null select result. This final
            // update also writes the moved class's own template over the parent template set in
            // the loop.
            this.sql = "Update Cyvoria_Class Set classname =@ClassName ,hidden = " + ((cClass.Show ) ? "1" : "0") + ",parentid = " + pid + ",articleClassID="+cClass.ArticleClassID+",TemplateClass=@TemplateClass where classid =" + cClass.ID;
            SqlParameter[] parms =
            {
                 new SqlParameter("@ClassName"     , SqlDbType.NVarChar)
                ,new SqlParameter("@TemplateClass" , SqlDbType.NVarChar)
            };
            parms[0].Value = cClass.Name ?? "";
            parms[1].Value = cClass.TemplateClass ?? "";
            Db.ExecuteNonQuery(this.sql, CommandType.Text, parms);
            // The moved class's SPID is copied to it and every descendant, using the same whole-ID
            // match as the select above.
            this.sql = "Update Cyvoria_Class Set SPID ="+cClass.SPID.ToString()+" Where ',' + parentstr + ',' like '%," + cClass.ID.ToString() + ",%' or classid = " + cClass.ID;
            Db.ExecuteNonQuery(this.sql);
            return true;
        }

        /// <summary>
        /// Parses each comma-separated part as an integer and joins them again, for example " 0, 2"
        /// becomes "0,2". The output holds only integer text and commas. A non-numeric or empty
        /// part, including a null or empty input, throws FormatException. In GoodsClassUpdate that
        /// happens before the first statement runs.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = (ids ?? "").Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            return String.Join(",", parts);
        }

        /// <summary>
        /// 删除商品类别
        /// </summary>
        public bool GoodsClassDelete(Category gc)
        {
            string storedProcName = "CYVORIA_Class_Delete";
            SqlParameter[] parms =
            {
                 new SqlParameter("@ChildCount",SqlDbType.Int,4)
                ,new SqlParameter("@ClassID", SqlDbType.Int, 4)
                ,new SqlParameter("@ParentID", SqlDbType.Int, 4)
                ,new SqlParameter("@ParentStr", SqlDbType.NVarChar)
            };
            // The class's own child count, ID, parent and path are all sent; the procedure handles
            // the rows based on them.
            parms[0].Value = gc.Child;
            parms[1].Value = gc.ID;
            parms[2].Value = gc.ParentID;
            parms[3].Value = gc.ParentStr;
            // Called through ExecuteDataTable, and whatever it returns is ignored; the method
            // always returns true unless the call throws.
            Db.ExecuteDataTable(storedProcName, parms);
            Cache.RemoveCache(dataClass);
            return true;
        }

        /// <summary>
        /// 商品分类排序
        /// </summary>
        public void SwitchGoodsClass(int id, int parentid, int orders, int taxis)
        {
            // taxis 1 finds the nearest sibling with a higher order; any other value finds the
            // nearest one with a lower order.
            if (taxis == 1)
                this.sql = "Select top 1 * From CYVORIA_Class Where ParentID = " + parentid + " and orders >" + orders + " order by Orders asc ";
            else
                this.sql = "Select top 1 * From CYVORIA_Class Where ParentID = " + parentid + " and orders < " + orders + " order by Orders desc ";
            dataTable = Db.ExecuteDataTable(this.sql);
            if (dataTable != null)
            {
                if (dataTable.Rows.Count > 0)
                {
                    // The two orders are swapped. Example: siblings at 1, 3 and 5 with this class
                    // at 3 and taxis 1 leave the neighbour at 3 and this class at 5.
                    this.sql = "Update CYVORIA_Class set orders = " + orders + " Where ClassID=" + dataTable.Rows[0]["ClassID"];
                    Db.ExecuteNonQuery(this.sql);
                    this.sql = "Update CYVORIA_Class set orders = " + dataTable.Rows[0]["Orders"] + " Where ClassID = " + id;
                    Db.ExecuteNonQuery(this.sql);
                }
            }
            // Runs even when no neighbour was found and nothing changed.
            Cache.RemoveCache(dataClass);
        }

        #endregion

        /// <summary>
        /// 得到当前所在类别的路径
        /// </summary>
        public DataView GetParentsClasses(Category gs)
        {
            sql = "";
            str = gs.ParentStr;
            // A null ParentStr throws here; the split pieces are joined back into sql with a
            // trailing comma, so "0,2,5" gives "0,2,5,".
            this.array = str.Split(',');
            for (int i = 0; i < array.Length; i++)
                sql = sql + array[i].ToString() + ",";
            DataTable dt = new DataTable();
            if (sql != null)
            {
                string storedProcName = "CYVORIA_Class_Select";
                SqlParameter[] parms =
                {
                  new SqlParameter("@ClassIDs", SqlDbType.NVarChar)
                , new SqlParameter("@Action", SqlDbType.NVarChar, 50)

                };
                // The procedure receives the unmodified ParentStr, not the text built above.
                parms[0].Value = gs.ParentStr;
                parms[1].Value = "GetParentClass";
                dt = Db.ExecuteDataTable(storedProcName, parms);
                // As with GetIndexBulletin, a null result becomes an empty view.
                if(dt == null) dt = new DataTable();
            }
            return dt.DefaultView;
        }
        #region 操作内容方法
        /// <summary>
        /// 所有商品内容
        /// </summary>
        public DataTable GetAllGoodsAndExtend()
        {
            string storedProcName = "CYVORIA_Goods_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action", SqlDbType.NVarChar, 50)
            };
            parms[0].Value = "AllGoodsAndExtend";
            // No filter is sent, so every goods row the procedure returns for this action comes
            // back.
            return Db.ExecuteDataTable(storedProcName, parms);
        }

        /// <summary>
        /// 搜索内容
        /// </summary>
        public DataTable SearchGoods(string[] goodsIDs)
        {
            // A null or empty list is sent as "0" rather than an empty string.
            if (goodsIDs == null || goodsIDs.Length == 0) goodsIDs = new string[] { "0" };
            string storedProcName = "CYVORIA_Goods_Select";
            SqlParameter[] parms =
            {
                 new SqlParameter("@Action",SqlDbType.NVarChar,50)
                ,new SqlParameter("@GoodsIDs", SqlDbType.NVarChar)
            };
            parms[0].Value = "GetGoodsByIDs";
            // IDs are joined as they are, for example {"4", "9"} becomes "4,9", with no check that
            // each is a number.
            parms[1].Value = String.Join(",", goodsIDs);
            return Db.ExecuteDataTable(storedProcName, parms);
        }

        #endregion
    }
}
