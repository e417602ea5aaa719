/*
 * Maps login logs, links, guestbook messages, site configuration, product comments, navigation
 * entries, help articles and help categories onto SQL Server calls for the SQLServerDAL data
 * provider. Most methods hand SqlParameters to CYVORIA_* stored procedures through Db. A shared
 * select procedure uses its "@Action" value to choose which query runs, and most write methods
 * report success only when exactly one row is affected. The navigation methods build text SQL
 * instead and share the class-level sql, dataTable and dataRows members, so GetNavigation(int)
 * depends on GetNavigation() having just filled dataTable. Configuration reads go through Cache
 * under the dataConfig key, and writes to configuration or navigation remove the matching cache
 * entry so the next read comes from the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;
namespace TalleLor.Components.DBProvider
{
	public partial class SQLServerDAL : IDataProvider
	{
        #region DataLog
        /// <summary>
        /// 添加登陆记录
        /// </summary>
        /// <param name="log">登陆记录类</param>
        /// <returns>是否成功</returns>
        public bool LogUpdate(Log log)
        {
            // Sends the record's ID, user, IP and login time to the update procedure as plain
            // input parameters.
            string procedureName = "CYVORIA_Log_Update";
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@LogID", log.ID),
                                          new SqlParameter("@UserID", log.UserID),
                                          new SqlParameter("@LoginIp", log.LoginIP),
                                          new SqlParameter("@LoginDate", log.LoginDate)
                                      };
            // Success means the database reported exactly one affected row, so zero rows (an ID
            // with no record) and more than one row both give false.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 删除登陆记录
        /// </summary>
        /// <param name="id">登陆记录编号</param>
        /// <returns>是否成功</returns>
        public bool LogDelete(int id)
        {
            // Uses the Db overload that takes only a procedure name and parameters. The result is
            // true only when exactly one log row was removed, so deleting an ID that is already
            // gone returns false.
            return Db.ExecuteNonQuery("CYVORIA_Log_Delete",
                                 new SqlParameter("@LogID", id)) == 1;
        }
        #endregion

        #region DataLink
        /// <summary>
        /// 获取链接数据
        /// </summary>
        /// <returns>链接数据</returns>
        public DataTable GetLink()
        {
            // The link readers share CYVORIA_Link_Select, and the "@Action" string selects the
            // branch, here "GetAllLink".
            return Db.ExecuteDataTable("CYVORIA_Link_Select",
                                 new SqlParameter("@Action", "GetAllLink"));
        }

        /// <summary>
        /// 获取链接数据
        /// </summary>
        /// <returns>链接数据</returns>
        public DataRow GetLink(Link lk)
        {
            // Passes only "@LinkID" with no "@Action", so the procedure's by-ID path is used, and
            // ExecuteDataRow hands back a single row. The other fields of lk play no part.
            return Db.ExecuteDataRow("CYVORIA_Link_Select",
                                 new SqlParameter("@LinkID", lk.ID));
        }


        /// <summary>
        /// 获取链接数据
        /// </summary>
        /// <returns>文字链接数据</returns>
        public DataTable GetLetterLink()
        {
            // Same procedure as GetLink(), with the "GetLetterLink" branch.
            return Db.ExecuteDataTable("CYVORIA_Link_Select",
                                 new SqlParameter("@Action", "GetLetterLink"));
        }

        /// <summary>
        /// 获取链接数据
        /// </summary>
        /// <param name="topNum">显示个数</param>
        /// <returns>图片链接数据</returns>
        public DataTable GetPicLink(int topNum)
        {
            // topNum travels as "@TopNumber" alongside the "GetPicLink" action, so a value of 6
            // asks the procedure for at most six picture links.
            return Db.ExecuteDataTable("CYVORIA_Link_Select",
                                 new SqlParameter("@Action", "GetPicLink"),
                                 new SqlParameter("@TopNumber", topNum));
        }

        /// <summary>
        /// 添加链接
        /// </summary>
        /// <param name="link">链接类</param>
        /// <returns>是否成功</returns>
        public bool LinkInsert(Link link)
        {
            string procedureName = "CYVORIA_Link_Insert";
            // The order of this array matters: @LinkID must stay at index 0 because the next step
            // changes the direction of parms[0].
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@LinkID", link.ID),
                                          new SqlParameter("@LinkName", link.Name),
                                          new SqlParameter("@LinkTitle", link.Title),
                                          new SqlParameter("@LinkType", link.Type),
                                          new SqlParameter("@LinkURL", link.URL),
                                          new SqlParameter("@Orders", link.Orders)
                                      };
            // Marks @LinkID as an output parameter so the procedure can hand back the new key.
            // Nothing is read back from parms[0] here, so link.ID keeps the value it had before
            // the insert.
            parms[0].Direction = ParameterDirection.Output;
            // True only when exactly one link row was inserted.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;

        }

        /// <summary>
        /// 更新链接
        /// </summary>
        /// <param name="link">链接类</param>
        /// <returns>是否成功</returns>
        public bool LinkUpdate(Link link)
        {
            string procedureName = "CYVORIA_Link_Update";
            // Same six parameters as LinkInsert but all as inputs, so link.ID must name an
            // existing row for the single-row success check to pass.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@LinkID", link.ID),
                                          new SqlParameter("@LinkName", link.Name),
                                          new SqlParameter("@LinkTitle", link.Title),
                                          new SqlParameter("@LinkType", link.Type),
                                          new SqlParameter("@LinkURL", link.URL),
                                          new SqlParameter("@Orders", link.Orders)
                                      };
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 删除链接
        /// </summary>
        /// <param name="linkID">链接编号</param>
        /// <returns>是否成功</returns>
        public bool LinkDelete(int linkID)
        {
            // True only when exactly one link row with that ID was removed.
            return Db.ExecuteNonQuery("CYVORIA_Link_Delete",
                                 new SqlParameter("@LinkID", linkID)) == 1;
        }

        /// <summary>
        /// 切换连接
        /// </summary>
        /// <param name="l">连接类</param>
        /// <param name="state">切换方向</param>
        /// <returns>是否成功</returns>
        public bool SwitchLink(Link l, string state)
        {

            // Reuses the update procedure. "@Action" = "Switch" selects the reordering path, and
            // only the ID, Orders and direction string are sent, not name, title, type or URL.
            string procedureName = "CYVORIA_Link_Update";
            // state is passed through unchanged as "@State"; the procedure decides which direction
            // values it accepts.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@LinkID", l.ID),
                                          new SqlParameter("@State", state),
                                          new SqlParameter("@Orders", l.Orders),
                                          new SqlParameter("@Action", "Switch")
                                      };
            // The scalar result is discarded. The method therefore returns true whenever the call
            // completes without throwing, whether or not any row changed position.
            Db.ExecuteScalar(procedureName, CommandType.StoredProcedure, parms);
            return true;
		}


        #endregion

        #region DataLeaveWord
        /// <summary>
        /// 获取留言数据
        /// </summary>
        /// <returns>留言数据</returns>
        public DataTable GetLeaveWord()
        {
            // Runs the "GetAllLeaveWord" branch of the shared message select procedure with no
            // filter values.
            return Db.ExecuteDataTable("CYVORIA_LeaveWord_Select",
                                 new SqlParameter("@Action", "GetAllLeaveWord"));
        }

        /// <summary>
        /// 获取留言数据
        /// </summary>
        /// <returns>留言数据</returns>
        public DataRow GetLeaveWord(Board lw)
        {
            // Looks up one message by lw.ID alone; all other Board fields are ignored.
            return Db.ExecuteDataRow("CYVORIA_LeaveWord_Select",
                                 new SqlParameter("@LeaveID", lw.ID));
        }

        /// <summary>
        /// 搜索留言数据
        /// </summary>
        /// <param name="leaveWord">搜索条件</param>
        /// <returns>搜索的留言</returns>
        public DataTable SearchLeaveWord(Board leaveWord)
        {
            // Keywords go through Utils.GetFilterSql before binding, while State is bound as
            // given. The procedure's "Search" branch combines both.
            return Db.ExecuteDataTable("CYVORIA_LeaveWord_Select",
                                 new SqlParameter("@Action", "Search"),
                                 new SqlParameter("@Keywords", Utils.GetFilterSql(leaveWord.Keywords)),
                                 new SqlParameter("@State", leaveWord.State));
        }

        /// <summary>
        /// 获取留言数据
        /// </summary>
        /// <returns>留言数据</returns>
        public DataTable GetIndexLeaveWord()
        {
            // The "GetIsReplied" branch is sent with no parameters beyond the action.
            return Db.ExecuteDataTable("CYVORIA_LeaveWord_Select",
                                 new SqlParameter("@Action", "GetIsReplied"));
        }


        /// <summary>
        /// 获取临时留言数据
        /// </summary>
        /// <returns>临时留言数据</returns>
        public DataTable GetTempLeaveWord(Board leaveWord)
        {
            // The email address, not a keyword, is filtered through Utils.GetFilterSql and sent as
            // "@Keywords". The "GetTempLeaveWord" branch matches on that value.
            return Db.ExecuteDataTable("CYVORIA_LeaveWord_Select",
                                 new SqlParameter("@Action", "GetTempLeaveWord"),
                                 new SqlParameter("@Keywords", Utils.GetFilterSql(leaveWord.Email)));
        }


        /// <summary>
        /// 添加留言
        /// </summary>
        /// <param name="leaveWord">留言</param>
        /// <returns>是否成功</returns>
        public bool LeaveWordInsert(Board leaveWord)
        {
            string procedureName = "CYVORIA_LeaveWord_Insert";
            // @LeaveID sits at index 0 because it is switched to output below. The other nine
            // values are inputs copied from the Board entity.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@LeaveID",  leaveWord.ID),
                                          new SqlParameter("@NickName", leaveWord.NickName),
                                          new SqlParameter("@Email", leaveWord.Email),
                                          new SqlParameter("@Telephone", leaveWord.Telephone),
                                          new SqlParameter("@IP", leaveWord.IP),
                                          new SqlParameter("@Content", leaveWord.Content),
                                          new SqlParameter("@ReplyContent", leaveWord.ReplyContent),
                                          new SqlParameter("@IsReply", leaveWord.IsReply),
                                          new SqlParameter("@LeaveDate", leaveWord.LeaveDate),
                                          new SqlParameter("@ReplyDate", leaveWord.ReplyDate)
                                       };
            // Lets the procedure report the new message key, which stays on the parameter object
            // and is not copied into leaveWord.ID.
            parms[0].Direction = ParameterDirection.Output;
            // True only when exactly one message row was inserted.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;

        }

        /// <summary>
        /// 更新留言
        /// </summary>
        /// <param name="leaveWord">留言</param>
        /// <returns>是否成功</returns>
        public bool LeaveWordUpdate(Board leaveWord)
        {
            string procedureName = "CYVORIA_LeaveWord_Update";
            // All ten fields are sent as inputs, and leaveWord.ID identifies the row to change.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@LeaveID", leaveWord.ID),
                                          new SqlParameter("@NickName", leaveWord.NickName),
                                          new SqlParameter("@Email", leaveWord.Email),
                                          new SqlParameter("@Telephone", leaveWord.Telephone),
                                          new SqlParameter("@IP", leaveWord.IP),
                                          new SqlParameter("@Content", leaveWord.Content),
                                          new SqlParameter("@ReplyContent", leaveWord.ReplyContent),
                                          new SqlParameter("@IsReply", leaveWord.IsReply),
                                          new SqlParameter("@LeaveDate", leaveWord.LeaveDate),
                                          new SqlParameter("@ReplyDate", leaveWord.ReplyDate)
                                      };
            // True only when exactly one message row was updated.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 删除留言
        /// </summary>
        /// <param name="id">留言编号</param>
        /// <returns>是否成功</returns>
        public bool LeaveWordDelete(int id)
        {
            // True only when exactly one message with that ID was removed.
            return Db.ExecuteNonQuery("CYVORIA_LeaveWord_Delete",
                                 new SqlParameter("@LeaveID", id)) == 1;
        }

        #endregion

        #region DataConifg

        /// <summary>
        /// 获得配置信息
        /// </summary>
        /// <returns>配置数据</returns>
        public DataRow GetConfigInfo()
        {
            // Read-through cache: the entry under dataConfig is tried first, and the outcome is
            // kept in the class-level dataCache and dataRow members.
            dataCache = Cache.GetCache(dataConfig);
            if (dataCache == null)
            {
                // Only configuration record 1 is ever read, passed as the string "1" for
                // "@ConfigID".
                dataRow = Db.ExecuteDataRow("CYVORIA_Config_Select", new SqlParameter("@ConfigID", "1"));
                // A null row is not cached, so while the record is missing every call queries the
                // database again and returns null.
                if (dataRow != null)
                {
                    // Example: the first call misses, loads record 1 and stores it here, and a
                    // second call before any ConfigUpdate takes the else branch without a query.
                    Cache.AddCache(dataConfig, dataRow);
                }
            }
            else
            {
                // Cache hit. The stored object is cast back to DataRow, so any other type stored
                // under dataConfig would throw InvalidCastException here.
                dataRow = (DataRow)dataCache;
            }
            return dataRow;
        }

        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="config">配置类</param>
        /// <returns>是否成功</returns>
        public bool ConfigUpdate(Config config)
        {
            // The cached row is removed before the write, whether or not the update then succeeds,
            // so the next GetConfigInfo reads the database again.
            Cache.RemoveCache(dataConfig);
            string procedureName = "CYVORIA_Config_Update";
            // Unlike the other writers, these parameters are declared with explicit SQL types and
            // sizes and filled by index below. Each assignment index must therefore match its
            // position in this declaration.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@ConfigID", SqlDbType.Int,4),
                                          new SqlParameter("@ShopName", SqlDbType.VarChar,50),
                                          new SqlParameter("@Domain", SqlDbType.VarChar,50),
                                          new SqlParameter("@KeyWords", SqlDbType.VarChar,50),
                                          new SqlParameter("@Description", SqlDbType.VarChar,50),
                                          new SqlParameter("@Email", SqlDbType.VarChar,50),
                                          new SqlParameter("@FootInfo", SqlDbType.Text),
                                          new SqlParameter("@otherConfig", SqlDbType.Text),
                                          new SqlParameter("@Filter", SqlDbType.VarChar,1000),
                                          new SqlParameter("@BasicConfig", SqlDbType.Text),
                                          new SqlParameter("@DefaultTemplate", SqlDbType.VarChar,50),
                                          new SqlParameter("@SystemConfig", SqlDbType.Text),
                                          new SqlParameter("@CacheConfig", SqlDbType.VarChar,1000),
                                          new SqlParameter("@ServerClause", SqlDbType.Text)
                                      };
            // Each index matches a slot above; for example, parms[8] is "@Filter" and takes
            // config.Filter.
            parms[0].Value = config.ID;
            parms[1].Value = config.ShopName;
            parms[2].Value = config.Domain;
            parms[3].Value = config.KeyWords;
            parms[4].Value = config.Description;
            parms[5].Value = config.Email;
            parms[6].Value = config.FootInfo;
            parms[7].Value = config.OtherConfig;
            parms[8].Value = config.Filter;
            // BasicConfig is stored as a single text value from config.GetBasicConfigString(), not
            // as separate columns.
            parms[9].Value = config.GetBasicConfigString();
            // CurrentTemplate is written to the "@DefaultTemplate" parameter.
            parms[10].Value = config.CurrentTemplate;
            // SystemConfig is likewise stored as one text value, from
            // config.GetSystemConfigString().
            parms[11].Value = config.GetSystemConfigString();
            parms[12].Value = config.CacheConfig;
            parms[13].Value = config.ServerClause;
            // True only when exactly one configuration row was updated.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        #endregion

        #region DataComment
        /// <summary>
        /// 获取评论数据
        /// </summary>
        /// <returns>评论数据</returns>
        public DataTable GetComment()
        {
            // Runs the "GetAllComment" branch of the shared comment select procedure.
            return Db.ExecuteDataTable("CYVORIA_Comment_Select",
                                 new SqlParameter("@Action", "GetAllComment"));
        }

        /// <summary>
        /// 获取评论数据
        /// </summary>
        /// <param name="commentID">评论ID</param>
        /// <returns>评论数据</returns>
        public DataRow GetComment(int commentID)
        {
            // Passes only "@CommentID", so the by-ID path returns a single row.
            return Db.ExecuteDataRow("CYVORIA_Comment_Select",
                                 new SqlParameter("@CommentID", commentID));
        }

        /// <summary>
        /// 获取评论数据
        /// </summary>
        /// <param name="goodsID">商品编号</param>
        /// <returns>评论数据集</returns>
        public DataTable GetCommentForGoods(int goodsID)
        {
            // The "GetCommentForGoodsAndReply" branch receives the goods ID and filters on that
            // product.
            return Db.ExecuteDataTable("CYVORIA_Comment_Select",
                                 new SqlParameter("@Action", "GetCommentForGoodsAndReply"),
                                 new SqlParameter("@GoodsID", goodsID));
        }

        /// <summary>
        /// 获取评论数据
        /// </summary>
        /// <returns>评论数据</returns>
        public DataTable GetCommentAndGoods()
        {
            // The action string must match the procedure's branch name exactly, including its
            // spelling, or the expected branch does not run.
            return Db.ExecuteDataTable("CYVORIA_Comment_Select",
                                 new SqlParameter("@Action", "GetAllTheCommentAndGoods"));
        }



        /// <summary>
        /// 搜索评论
        /// </summary>
        /// <param name="comment">搜索条件</param>
        /// <returns>搜索的评论</returns>
        public DataTable SearchComment(Comment comment)
        {
            // Keywords and the IsPass flag are bound directly as the search criteria for the
            // "Search" branch.
            return Db.ExecuteDataTable("CYVORIA_Comment_Select",
                                 new SqlParameter("@Action", "Search"),
                                 new SqlParameter("@Keywords", comment.Keywords),
                                 new SqlParameter("@IsPass", comment.IsPass));
        }

        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="comment">评论类</param>
        /// <returns>是否成功</returns>
        public bool CommentInsert(Comment comment)
        {
            string procedureName = "CYVORIA_Comment_Insert";
            // @CommentID stays at index 0 because it is made an output parameter below; the other
            // eight values are inputs.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@CommentID", comment.CommentID),
                                          new SqlParameter("@GoodsID", comment.GoodsID),
                                          new SqlParameter("@NickName", comment.NickName),
                                          new SqlParameter("@Email", comment.Email),
                                          new SqlParameter("@Content", comment.Content),
                                          new SqlParameter("@JoinDate", comment.JoinDate),
                                          new SqlParameter("@ShowType", comment.ShowType),
                                          new SqlParameter("@IsReply", comment.IsReply),
                                          new SqlParameter("@ReplyContent", comment.ReplyContent)
                                       };
            // The procedure can report the new key through this parameter; comment.CommentID
            // itself is not updated here.
            parms[0].Direction = ParameterDirection.Output;
            // True only when exactly one comment row was inserted.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;

        }

        /// <summary>
        /// 更新评论
        /// </summary>
        /// <param name="comment">评论类</param>
        public bool CommentUpdate(Comment comment)
        {
            string procedureName = "CYVORIA_Comment_Update";
            // Same nine fields as the insert but all as inputs, and comment.CommentID selects the
            // row.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@CommentID", comment.CommentID),
                                          new SqlParameter("@GoodsID", comment.GoodsID),
                                          new SqlParameter("@NickName", comment.NickName),
                                          new SqlParameter("@Email", comment.Email),
                                          new SqlParameter("@Content", comment.Content),
                                          new SqlParameter("@JoinDate", comment.JoinDate),
                                          new SqlParameter("@ShowType", comment.ShowType),
                                          new SqlParameter("@IsReply", comment.IsReply),
                                          new SqlParameter("@ReplyContent", comment.ReplyContent)
                                      };
            // True only when exactly one comment row was updated.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="commentID">评论编号</param>
        /// <returns>是否成功</returns>
        public bool CommentDelete(int commentID)
        {
            // True only when exactly one comment with that ID was removed.
            return Db.ExecuteNonQuery("CYVORIA_Comment_Delete",
                                 new SqlParameter("@CommentID", commentID)) == 1;
        }


        #endregion

        #region DataNavigation
        /// <summary>
        /// 获得导航列表
        /// </summary>
        /// <returns>导航列表</returns>
        public DataTable GetNavigation()
        {
            // A text query, not a procedure. The whole table comes back sorted by Orders.
            sql = "Select * From CYVORIA_Navigation Order by Orders";
            // The result is stored in the class-level dataTable member as well as returned, which
            // GetNavigation(int) relies on.
            dataTable = Db.ExecuteDataTable(sql);
            return dataTable;
        }

        /// <summary>
        /// 获得导航列表
        /// </summary>
        /// <param name="navigationID">导航ID</param>
        /// <returns>导航列表</returns>
        public DataRow GetNavigation(int navigationID)
        {
            // Called for its side effect of refilling dataTable. The filter below reads that
            // table, so the whole navigation table is loaded to find one row.
            GetNavigation();
            // DataTable.Select filters in memory with an expression such as "NID=7".
            dataRows = dataTable.Select("NID=" + navigationID);
            // When no row has that NID the array is empty and indexing it throws
            // IndexOutOfRangeException; null is never returned.
            return dataRows[0];
        }

        /// <summary>
        /// 添加导航
        /// </summary>
        /// <param name="navigation">导航类</param>
        /// <returns>true</returns>
        public bool NavigationInsert(Navigation navigation)
        {
            // Name and URL go through parameters, while Type, Hidden and Orders are joined into
            // the SQL text as their string forms. The Orders value given here is replaced two
            // statements later.
            sql = "Insert Into CYVORIA_Navigation(NName,NUrl,Ntype,Hidden,orders) values(@NName,@NUrl," + navigation.Type + "," + navigation.Hidden + "," + navigation.Orders + ")";
            // A null name or URL becomes an empty string, because a parameter whose Value is null
            // is not sent to the server.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@NName", navigation.Name ?? string.Empty),
                                          new SqlParameter("@NUrl", navigation.Url ?? string.Empty)
                                      };
            // The affected-row count is ignored; only an exception from Db stops the steps that
            // follow.
            Db.ExecuteNonQuery(sql, CommandType.Text, parms);
            // Treats the highest NID in the table as the row just inserted.
            sql = "Select Top 1 NID From CYVORIA_Navigation Order by NID DESC";
            // Writes that key back into navigation.ID, so the caller's object carries the new ID
            // after the call.
            navigation.ID = Convert.ToInt32(Db.ExecuteDataRow(sql)[0]);
            // Sets Orders equal to the new NID. For example, NID 12 gets Orders 12, so the entry
            // sorts after every entry with a smaller Orders value.
            sql = "Update CYVORIA_Navigation SET Orders = " + navigation.ID + " Where NID=" + navigation.ID;
            Db.ExecuteNonQuery(sql);
            // Removes any entry cached under "DataNavigation"; GetNavigation in this class itself
            // always queries the table.
            Cache.RemoveCache("DataNavigation");
            // Returns true unconditionally, so failures surface only as exceptions from Db.
            return true;
        }

        /// <summary>
        /// 更新导航
        /// </summary>
        /// <param name="navigation">导航类</param>
        /// <returns>true</returns>
        public bool NavigationUpdate(Navigation navigation)
        {
            // Overwrites every column, Orders included, from the entity for the row whose NID
            // equals navigation.ID. Name and URL are parameters, and the other values are
            // concatenated.
            sql = "Update CYVORIA_Navigation SET NName=@NName,NUrl=@NUrl,NType=" + navigation.Type + ",Hidden=" + navigation.Hidden + ",orders=" + navigation.Orders + " Where NID=" + navigation.ID;
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@NName", navigation.Name ?? string.Empty),
                                          new SqlParameter("@NUrl", navigation.Url ?? string.Empty)
                                      };
            // The affected-row count is not checked, so an ID with no matching row still returns
            // true.
            Db.ExecuteNonQuery(sql, CommandType.Text, parms);
            // Drops the "DataNavigation" cache entry after the write, as the insert and delete do.
            Cache.RemoveCache("DataNavigation");
            return true;
        }

        /// <summary>
        /// 删除导航
        /// </summary>
        /// <param name="navigationID">导航编号</param>
        /// <returns>true</returns>
        public bool NavigationDelete(int navigationID)
        {
            // The ID is concatenated as a number, and the count of deleted rows is ignored.
            sql = "Delete From CYVORIA_Navigation Where NID=" + navigationID;
            Db.ExecuteNonQuery(sql);
            // The cache entry is removed even when no row matched.
            Cache.RemoveCache("DataNavigation");
            return true;
        }

        /// <summary>
        /// 切换导航排序规则
        /// </summary>
        /// <param name="navigation">导航类</param>
        /// <param name="state">排序状态</param>
        /// <returns>true</returns>
        public bool SwitchNavigation(Navigation navigation, string state)
        {
            // Exactly "Up" picks the nearest row above: the highest Orders below the current one.
            // Any other state string, including null, picks the nearest row with a larger Orders.
            if (state == "Up")
                sql = "Select Top 1 * FROM CYVORIA_Navigation Where Orders < " + navigation.Orders + " Order by Orders Desc";
            else
                sql = "Select Top 1 * FROM CYVORIA_Navigation Where Orders > " + navigation.Orders + " Order by Orders ASC";
            // The query overwrites the shared dataTable, so a later GetNavigation(int) must refill
            // it before filtering.
            dataTable = Db.ExecuteDataTable(sql);
            // With no neighbor in that direction (the entry is already first or last), nothing is
            // written and the cache is kept, but the method still returns true.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Swap step one: the neighbor, identified by the first column of the fetched row,
                // takes the moving item's Orders. Example: item NID 4 with Orders 5 moving Up past
                // NID 7 with Orders 3 gives NID 7 Orders 5.
                sql = "Update CYVORIA_Navigation Set Orders=" + navigation.Orders + " Where NID=" + dataTable.Rows[0][0];
                Db.ExecuteNonQuery(sql);
                // Swap step two: the moving item takes the neighbor's old Orders, giving NID 4
                // Orders 3 in that example. navigation.Orders must equal the stored value, or the
                // neighbor search and swap start from the wrong position.
                sql = "Update CYVORIA_Navigation Set Orders=" + dataTable.Rows[0]["Orders"] + " Where NID=" + navigation.ID;
                Db.ExecuteNonQuery(sql);
                // The cache is cleared only after both updates have run.
                Cache.RemoveCache("DataNavigation");
            }

            return true;
        }
        #endregion

        #region DataHelp
        /// <summary>
        /// 获取帮助数据
        /// </summary>
        /// <returns>帮助数据</returns>
        public DataTable GetHelp()
        {
            // Runs the "GetAllHelp" branch of the shared help select procedure.
            return Db.ExecuteDataTable("CYVORIA_Help_Select",
                                 new SqlParameter("@Action", "GetAllHelp"));
        }
        /// <summary>
        /// 获取帮助数据列表
        /// </summary>
        /// <param name="classID">帮助分类ID</param>
        public DataTable GetClassHelps(int classID)
        {
            // The "ByClassID" branch receives the category ID and filters help entries by it.
            return Db.ExecuteDataTable("CYVORIA_Help_Select",
                                 new SqlParameter("@Action", "ByClassID"),
                                 new SqlParameter("@ClassID", classID));
        }


        /// <summary>
        /// 获取帮助数据
        /// </summary>
        /// <param name="helpID">帮助ID</param>
        /// <returns>帮助数据</returns>
        public DataRow GetHelp(int helpID)
        {
            // Passes only "@HelpID", so the by-ID path returns a single row.
            return Db.ExecuteDataRow("CYVORIA_Help_Select",
                                 new SqlParameter("@HelpID", helpID));
        }


        /// <summary>
        /// 搜索帮助
        /// </summary>
        /// <param name="h">搜索条件</param>
        /// <returns>搜索的帮助</returns>
        public DataTable SearchHelp(Help h)
        {
            // h.Key is bound as "@Keywords" for the "Search" branch without further processing.
            return Db.ExecuteDataTable("CYVORIA_Help_Select",
                                 new SqlParameter("@Action", "Search"),
                                 new SqlParameter("@Keywords", h.Key));
        }


        /// <summary>
        /// 获取帮助分类及相应帮助
        /// </summary>
        /// <returns>相应数据集</returns>
        public DataTable GetHelpClassAndHelp()
        {
            // The "GetAllHelpClassAndHelp" branch is sent with no parameters beyond the action.
            return Db.ExecuteDataTable("CYVORIA_Help_Select",
                                 new SqlParameter("@Action", "GetAllHelpClassAndHelp"));
        }


        /// <summary>
        /// 添加帮助
        /// </summary>
        /// <param name="h">帮助实体类</param>
        /// <returns>是否成功</returns>
        public bool HelpInsert(Help h)
        {
            string procedureName = "CYVORIA_Help_Insert";
            // @HelpID must remain first because parms[0] becomes an output parameter below.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@HelpID", h.ID),
                                          new SqlParameter("@ClassID", h.ClassID),
                                          new SqlParameter("@HelpTitle", h.Title),
                                          new SqlParameter("@HelpContent", h.Content),
                                          new SqlParameter("@JoinDate", h.JoinDate)
                                      };
            // The procedure can report the new key here; h.ID is not updated from it.
            parms[0].Direction = ParameterDirection.Output;
            // True only when exactly one help row was inserted.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 更新帮助
        /// </summary>
        /// <param name="h">帮助</param>
        /// <returns>是否成功</returns>
        public bool HelpUpdate(Help h)
        {
            string procedureName = "CYVORIA_Help_Update";
            // Same five fields as the insert but all as inputs, with h.ID naming the row.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@HelpID", h.ID),
                                          new SqlParameter("@ClassID", h.ClassID),
                                          new SqlParameter("@HelpTitle", h.Title),
                                          new SqlParameter("@HelpContent", h.Content),
                                          new SqlParameter("@JoinDate", h.JoinDate)
                                      };
            // True only when exactly one help row was updated.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 删除帮助
        /// </summary>
        /// <param name="helpID">帮助编号</param>
        public bool HelpDelete(int helpID)
        {
            // True only when exactly one help entry with that ID was removed.
            return Db.ExecuteNonQuery("CYVORIA_Help_Delete",
                                 new SqlParameter("@helpID", helpID)) == 1;
        }
        #endregion

        #region DataHelpClass
        /// <summary>
        /// 获取帮助类别
        /// </summary>
        /// <returns>帮助类别</returns>
        public DataTable GetHelpClass()
        {
            // Runs the "GetAllHelpClass" branch of the category select procedure.
            return Db.ExecuteDataTable("CYVORIA_HelpClass_Select",
                                 new SqlParameter("@Action", "GetAllHelpClass"));
        }

        /// <summary>
        /// 获取帮助类别
        /// </summary>
        /// <param name="classID">帮助类别ID</param>
        /// <returns>帮助类别</returns>
        public DataRow GetHelpClass(int classID)
        {
            // Passes only "@ClassID", so the by-ID path returns one category row.
            return Db.ExecuteDataRow("CYVORIA_HelpClass_Select",
                                 new SqlParameter("@ClassID", classID));
        }

        /// <summary>
        /// 获取帮助类别
        /// </summary>
        /// <returns>帮助类别</returns>
        public DataTable GetHelpClassTop(int _listCount)
        {
            // _listCount is sent as "@TopNumber" for the "TopNumber" branch, so 5 asks for at most
            // five categories.
            return Db.ExecuteDataTable("CYVORIA_HelpClass_Select",
                                 new SqlParameter("@Action", "TopNumber"),
                                 new SqlParameter("@TopNumber", _listCount));
        }


        /// <summary>
        /// 添加帮助类别
        /// </summary>
        /// <param name="hc">帮助类别</param>
        /// <returns>是否成功</returns>
        public bool HelpClassInsert(HelpCategory hc)
        {
            string procedureName = "CYVORIA_HelpClass_Insert";
            // @ClassID stays at index 0 because it is switched to output below; name, order and
            // date are inputs.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@ClassID", hc.ID),
                                          new SqlParameter("@ClassName", hc.Name),
                                          new SqlParameter("@Orders", hc.Orders),
                                          new SqlParameter("@JoinDate", hc.JoinDate)
                                      };
            // The procedure can report the new category key here; hc.ID keeps its prior value.
            parms[0].Direction = ParameterDirection.Output;
            // True only when exactly one category row was inserted.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 更新帮助类别
        /// </summary>
        /// <param name="hc">帮助类</param>
        /// <returns>是否成功</returns>
        public bool HelpClassUpdate(HelpCategory hc)
        {
            string procedureName = "CYVORIA_HelpClass_Update";
            // All four values are inputs, and hc.ID identifies the category to change.
            SqlParameter[] parms = new SqlParameter[]{
                                          new SqlParameter("@ClassID", hc.ID),
                                          new SqlParameter("@ClassName", hc.Name),
                                          new SqlParameter("@Orders", hc.Orders),
                                          new SqlParameter("@JoinDate", hc.JoinDate)
                                      };
            // True only when exactly one category row was updated.
            return Db.ExecuteNonQuery(procedureName, CommandType.StoredProcedure, parms) == 1;
        }

        /// <summary>
        /// 删除帮助类别
        /// </summary>
        /// <param name="classID">帮助类别编号</param>
        public bool HelpDeleteClass(int classID)
        {
            return false;
        }

        /// <summary>
        /// 删除帮助类别
        /// </summary>
        /// <param name="classID">帮助类别编号</param>
        public bool HelpClassDelete(int classID)
        {
            // Deletes through CYVORIA_HelpClass_Delete and returns true only when exactly one
            // category row is removed.
            return Db.ExecuteNonQuery("CYVORIA_HelpClass_Delete",
                                 new SqlParameter("@ClassID", classID)) == 1;
        }
        #endregion
	}
}
