/*
 * Reads and writes the Access database tables for links, guestbook messages, site configuration,
 * product comments, navigation entries, help articles, help categories and shipping methods. Each
 * method puts its SQL text into the shared sql member and runs it through AccHelper, and many also
 * keep the result in shared members such as dataTable and dataRow, so each call overwrites what
 * the previous call left there. Most inserts and updates bind entity fields as OleDb parameters,
 * while ids, ordering values and search text are concatenated into the SQL, with text passed
 * through SqlQuote first. New links, navigation entries and help categories are added in three
 * steps: insert the row, read back the highest id, then set that row's Orders to its id. The
 * Switch methods exchange the Orders values of a row and its nearest neighbour, and configuration
 * and navigation writes clear their cache entries so later reads fetch fresh data.
 */
using System;
using System.Data;
using System.Data.OleDb;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.DBProvider
{
    public partial class AccessDAL:IDataProvider
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlQuote(string value)
        {
            // Access SQL escapes a single quote inside a quoted literal by doubling it, so O'Brien
            // becomes O''Brien and cannot end the literal early; null passes through unchanged,
            // and concatenating a null string in C# adds nothing to the result.
            return value == null ? null : value.Replace("'", "''");
        }

        #region Link
        /// <summary>
        /// 增加一个连接
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public bool LinkInsert(Link link)
        {
            sql = "Insert Into CYVORIA_Link([LinkName], [LinkTitle], [LinkType], [LinkURL], [Orders]) values(@LinkName, @LinkTitle, @LinkType, @LinkURL, @Orders)";
            // OleDb binds parameters by position rather than by name, so the order of this array
            // must match the order of the placeholders in the INSERT text above.
            OleDbParameter[] para ={ new OleDbParameter("@LinkName", link.Name),
			        new OleDbParameter("@LinkTitle", link.Title),
			        new OleDbParameter("@LinkType", link.Type),
			        new OleDbParameter("@LinkURL", link.URL),
			        new OleDbParameter("@Orders", link.Orders)};
            AccHelper.ExecuteNonQuery(sql, para);

            // After the insert, the row with the highest LinkID is taken as the one just added,
            // and its id is written back into link.ID so the caller can see it.
            sql = "Select Top 1 LinkID From CYVORIA_Link Order by LinkID DESC";
            link.ID = Convert.ToInt32(AccHelper.ExecuteDataRow(sql)[0]);
            // The new link's Orders is set to its own id, so with ids 1 to 16 already used, a new
            // link with id 17 gets Orders 17 and sorts after earlier links; this replaces the
            // Orders value bound in the insert, and the link object's Orders property keeps its
            // old value.
            sql = "Update CYVORIA_Link SET Orders = " + link.ID + " Where LinkID=" + link.ID;
            AccHelper.ExecuteNonQuery(sql);

            // Every path that runs to the end returns true, so the result does not tell the caller
            // whether any row was written.
            return true;
        }
        /// <summary>
        /// 更新链接
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public bool LinkUpdate(Link link)
        {
            sql = "Update CYVORIA_Link Set [LinkName] = @LinkName, [LinkTitle] = @LinkTitle, [LinkType] = @LinkType, [LinkURL] = @LinkURL, [Orders] = @Orders  Where [LinkID] = @LinkID ";
            OleDbParameter[] para ={ new OleDbParameter("@LinkName", link.Name),
			        new OleDbParameter("@LinkTitle", link.Title),
			        new OleDbParameter("@LinkType", link.Type),
			        new OleDbParameter("@LinkURL", link.URL),
			        new OleDbParameter("@Orders", link.Orders),
			        new OleDbParameter("@LinkID", link.ID)};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 删除链接
        /// </summary>
        /// <param name="linkID"></param>
        /// <returns></returns>
        public bool LinkDelete(int linkID)
        {
            // linkID is an int, so the concatenated text can only be a number; Access accepts the
            // "delete *" form.
            sql = "delete * from CYVORIA_Link where LinkID=" + linkID;
            AccHelper.ExecuteNonQuery(sql);

            return true;

        }
        /// <summary>
        /// 链接交换位置
        /// </summary>
        /// <param name="l"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool SwitchLink(Link l, string state)
        {
            // Only the exact string "Up" selects the upward search; any other value, including
            // null, searches downward.
            if (state == "Up")
            {
                // Upward means the neighbour with the nearest smaller Orders: for l.Orders 5 and
                // other rows holding 2, 4 and 9, the descending sort with Top 1 returns the row
                // with 4.
                sql = "Select Top 1 * from CYVORIA_Link where Orders < " + l.Orders + " Order by Orders Desc";
            }
            else
            {
                // Downward means the neighbour with the nearest larger Orders: with the same
                // values 2, 4 and 9, the ascending sort returns the row with 9.
                sql = "Select top 1 * from CYVORIA_Link where Orders > " + l.Orders + " Order by Orders asc";
            }

            dataTable = AccHelper.ExecuteDataTable(sql);
            // The swap reads Rows[0], so it expects the query to have found a neighbour; a
            // non-null table with no rows would make that index access throw.
            if (dataTable != null)
            {
                // The neighbour takes l.Orders as held in the object, not as re-read from the
                // table; with l at 5 and the neighbour at 4, the neighbour becomes 5.
                sql = "Update CYVORIA_Link Set Orders=" + l.Orders + " where LinkID=" + dataTable.Rows[0]["LinkID"];
                AccHelper.ExecuteNonQuery(sql);

                // l then takes the neighbour's old Orders, 4 in the example; both values were
                // captured before either update, so the two updates can run in either order.
                sql = "Update CYVORIA_Link Set Orders=" + dataTable.Rows[0]["Orders"] + " where LinkID=" + l.ID;
                AccHelper.ExecuteNonQuery(sql);

            }

            return true;

        }
        #endregion

        #region LeaveWord
        /// <summary>
        /// 获取留言
        /// </summary>
        /// <returns></returns>
        public DataTable GetLeaveWord()
        {
            // Newest messages come first because LeaveID grows with each insert.
            sql = "Select * from CYVORIA_LeaveWord Order By LeaveID DESC";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 获取留言
        /// </summary>
        /// <param name="lw"></param>
        /// <returns></returns>
        public DataRow GetLeaveWord(Board lw)
        {
                // Only lw.ID is used; the other properties of the Board are ignored.
                sql = "Select * from CYVORIA_LeaveWord Where LeaveID=" + lw.ID;
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;

        }
        /// <summary>
        /// 搜索留言
        /// </summary>
        /// <param name="leaveWord"></param>
        /// <returns></returns>
        public DataTable SearchLeaveWord(Board leaveWord)
        {
           // The always-true "1=1" lets each optional filter below start with " and" no matter
           // which filters are present.
           sql = "Select * from CYVORIA_LeaveWord Where 1=1" ;
            // A null Keywords is not equal to "", so it also enters this branch; SqlQuote returns
            // null and the pattern becomes '%%', which matches any non-null value.
            if (leaveWord.Keywords != "")
            {
                string keywords = SqlQuote(leaveWord.Keywords);
                // The same quoted keyword is matched as a substring against nickname, email and
                // content, and a match in any one of them is enough.
                sql = sql + " and (NickName like '%" + keywords + "%' or Email like '%" + keywords + "%' or Content like '%" + keywords + "%')";
            }
            // State "1" keeps replied messages only, "2" keeps unreplied ones only, and any other
            // value applies no reply filter.
            switch (leaveWord.State)
            {
                case "1":
                    sql = sql + " and IsReply = true ";
                    break;
                case "2":
                    sql = sql + " and IsReply = false ";
                    break;
            }
            // Replied messages are listed before unreplied ones, and within each group the newest
            // LeaveID comes first.
            sql = sql + " Order By IsReply Desc ,LeaveID Desc";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 获取首页加载的留言
        /// </summary>
        /// <returns></returns>
        public DataTable GetIndexLeaveWord()
        {
            // Only messages that have a reply are shown, newest first.
            sql = "Select * from CYVORIA_LeaveWord Where IsReply = true Order By LeaveID DESC";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 获取用户自己提问和已回答的的留言
        /// </summary>
        /// <param name="leaveWord"></param>
        /// <returns></returns>
        public DataTable GetTempLeaveWord(Board leaveWord)
        {
            // Returns the messages whose Email equals the given address, whether replied or not,
            // together with every replied message from any sender.
            sql = "Select * from CYVORIA_LeaveWord where Email='" + SqlQuote(leaveWord.Email) + "' or IsReply = true order by LeaveID desc" ;
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 添加留言
        /// </summary>
        /// <param name="leaveWord"></param>
        /// <returns></returns>
        public bool LeaveWordInsert(Board leaveWord)
        {
            sql = "Insert Into CYVORIA_LeaveWord([NickName], [Email], [Telephone], [IP], [Content], [ReplyContent], [IsReply], [LeaveDate], [ReplyDate]) values(@NickName, @Email, @Telephone, @IP, @Content, @ReplyContent, @IsReply, @LeaveDate, @ReplyDate)";
            // The positional order must match the nine placeholders above; both dates are sent as
            // the text produced by ToString() on those properties.
            OleDbParameter[] para ={ new OleDbParameter("@NickName", leaveWord.NickName),
			        new OleDbParameter("@Email", leaveWord.Email),
			        new OleDbParameter("@Telephone", leaveWord.Telephone),
			        new OleDbParameter("@IP", leaveWord.IP),
			        new OleDbParameter("@Content", leaveWord.Content),
			        new OleDbParameter("@ReplyContent", leaveWord.ReplyContent),
			        new OleDbParameter("@IsReply", leaveWord.IsReply),
			        new OleDbParameter("@LeaveDate", leaveWord.LeaveDate.ToString()),
			        new OleDbParameter("@ReplyDate", leaveWord.ReplyDate.ToString())};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 更新留言
        /// </summary>
        /// <param name="leaveWord"></param>
        /// <returns></returns>

        public bool LeaveWordUpdate(Board leaveWord)
        {
            sql = "Update CYVORIA_LeaveWord Set [NickName] = @NickName, [Email] = @Email, [Telephone] = @Telephone, [IP] = @IP, [Content] = @Content, [ReplyContent] = @ReplyContent, [IsReply] = @IsReply, [LeaveDate] = @LeaveDate, [ReplyDate] = @ReplyDate  Where [LeaveID] = @LeaveID ";
            // LeaveID is bound last because its placeholder is the last one in the UPDATE text,
            // which follows from positional binding.
            OleDbParameter[] para ={ new OleDbParameter("@NickName", leaveWord.NickName),
			        new OleDbParameter("@Email", leaveWord.Email),
			        new OleDbParameter("@Telephone", leaveWord.Telephone),
			        new OleDbParameter("@IP", leaveWord.IP),
			        new OleDbParameter("@Content", leaveWord.Content),
			        new OleDbParameter("@ReplyContent", leaveWord.ReplyContent),
			        new OleDbParameter("@IsReply", leaveWord.IsReply),
			        new OleDbParameter("@LeaveDate", leaveWord.LeaveDate.ToString()),
			        new OleDbParameter("@ReplyDate", leaveWord.ReplyDate.ToString()),
			        new OleDbParameter("@LeaveID", leaveWord.ID)};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 删除留言
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool LeaveWordDelete(int id)
        {
            // The id is an int, so only a number can enter the concatenated WHERE clause.
            sql = "Delete * from CYVORIA_LeaveWord where LeaveID =" + id;
            AccHelper.ExecuteNonQuery(sql);
            return true;
        }
        #endregion
        #region Config
        /// <summary>
        /// Config
        /// </summary>
        /// <returns></returns>
        public DataRow GetConfigInfo()
        {

            // sql is assigned before the cache check, so it holds this query text even when the
            // cached row is returned.
            sql = "select top 1 * from CYVORIA_Config ";
            // dataConfig is used as the cache key; on a cache hit, the stored object is cast back
            // to DataRow without querying the database.
            dataCache = Cache.GetCache(dataConfig);
            if (dataCache == null)
            {
                dataRow = AccHelper.ExecuteDataRow(sql);
                // Only a non-null row is cached, so an empty CYVORIA_Config table is queried again on
                // every call.
                if (dataRow != null)
                {
                    Cache.AddCache(dataConfig, dataRow);
                }
            }
            else
            {
                dataRow = (DataRow)dataCache;
            }
            return dataRow;

        }
        /// <summary>
        /// 更新配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public bool ConfigUpdate(Config config)
        {
            sql = "Update CYVORIA_Config Set [ShopName] = @ShopName, [Domain] = @Domain, [KeyWords] = @KeyWords, [Description] = @Description, [Email] = @Email, [FootInfo] = @FootInfo, [otherConfig] = @otherConfig, [Filter] = @Filter, [BasicConfig] = @BasicConfig, [DefaultTemplate] = @DefaultTemplate, [SystemConfig] = @SystemConfig, [CacheConfig] = @CacheConfig, [ServerClause] = @ServerClause  Where [ConfigID] = @ConfigID ";
            // BasicConfig and SystemConfig are stored as the strings built by the config object's
            // own GetBasicConfigString and GetSystemConfigString methods, and ConfigID is last to
            // match its placeholder position.
            OleDbParameter[] para ={ new OleDbParameter("@ShopName", config.ShopName),
			        new OleDbParameter("@Domain", config.Domain),
			        new OleDbParameter("@KeyWords", config.KeyWords),
			        new OleDbParameter("@Description", config.Description),
			        new OleDbParameter("@Email", config.Email),
			        new OleDbParameter("@FootInfo", config.FootInfo),
			        new OleDbParameter("@otherConfig", config.OtherConfig),
			        new OleDbParameter("@Filter", config.Filter),
			        new OleDbParameter("@BasicConfig", config.GetBasicConfigString()),
			        new OleDbParameter("@DefaultTemplate", config.CurrentTemplate),
			        new OleDbParameter("@SystemConfig", config.GetSystemConfigString()),
			        new OleDbParameter("@CacheConfig", config.CacheConfig),
                    new OleDbParameter("@ServerClause", config.ServerClause),
			        new OleDbParameter("@ConfigID", config.ID)};
            AccHelper.ExecuteNonQuery(sql, para);
            // Clearing the cache entry after the update makes the next GetConfigInfo read the
            // changed row from the database instead of returning the older cached one.
            Cache.RemoveCache(dataConfig);
            return true;

        }
        #endregion
        #region Comment
        /// <summary>
        /// 获取所有评论
        /// </summary>
        /// <returns></returns>
        public DataTable GetComment()
        {
            // No ORDER BY is given, so the database decides the row order.
            sql = "select * from CYVORIA_Comment ";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 获取1个评论信息
        /// </summary>
        /// <param name="commentID"></param>
        /// <returns></returns>
        public DataRow GetComment(int commentID)
        {
            sql = "select * from CYVORIA_Comment where CommentID = " + commentID;
            // This local dataRow hides the shared member of the same name, so this method leaves
            // the shared dataRow untouched.
            DataRow dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;

        }
        /// <summary>
        /// 获取一个商品的所有评论
        /// </summary>
        /// <param name="goodsID"></param>
        /// <returns></returns>
        public DataTable GetCommentForGoods(int goodsID)
        {
            // Only comments whose ShowType is true are returned for the product; the local
            // dataTable also leaves the shared member untouched.
            sql = "select * from CYVORIA_Comment where ShowType = true and goodsID = " + goodsID;
            DataTable dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 获取所有评论的同时获取商品的名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetCommentAndGoods()
        {
            // The inner join drops comments whose GoodsID has no matching goods row, and it adds
            // GoodsName to each comment row.
            sql = "select c.CommentID as CommentID,c.NickName as NickName,c.Email as Email,c.Content as Content,c.JoinDate as JoinDate,c.ShowType as ShowType,g.GoodsName as GoodsName,c.GoodsID as GoodsID,IsReply,ReplyContent from CYVORIA_Comment c inner join CYVORIA_Goods g on c.GoodsID = g.GoodsID order by c.JoinDate desc";
            dataTable = AccHelper.ExecuteDataTable(sql);
            if (dataTable != null)
            {
                // Sorting DefaultView by CommentID does not reorder dataTable.Rows; code that
                // reads through the default view sees CommentID order, while code that reads Rows
                // directly sees the JoinDate order from the SQL.
                dataView = dataTable.DefaultView;
                dataView.Sort = " CommentID desc ";
            }

            return dataTable;

        }
        /// <summary>
        /// 搜索评论
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        public DataTable SearchComment(Business.Comment comment)
        {
            // The conditions are appended to the member @where, so whatever it holds before the
            // call becomes the start of the WHERE clause, and each added condition begins with "
            // and".
            if (comment.Keywords != "")
            {
                string keywords = SqlQuote(comment.Keywords);
                // GoodsName comes from the joined goods table, so a keyword can match the product
                // name as well as the comment's email, nickname or content.
                @where = @where + " and (GoodsName like'%" + keywords + "%' or Email like '%" + keywords + "%' or NickName like'%" + keywords + "%' or Content like '%" + keywords + "%') ";
            }
            // IsPass "1" keeps shown comments only, "2" keeps hidden ones only, and any other
            // value applies no visibility filter.
            switch (comment.IsPass)
            {
                case "1":
                    @where = @where + " and ShowType = true";
                    break;
                case "2":
                    @where = @where + " and ShowType = false";
                    break;
            }
            // Selecting g.GoodsName ahead of c.* puts the product name in each result row, and the
            // newest JoinDate comes first.
            sql = "select g.GoodsName,c.* from CYVORIA_Comment c inner join CYVORIA_Goods g on c.GoodsID = g.GoodsID where " + @where + " order by c.JoinDate desc" ;
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        public bool CommentInsert(Business.Comment comment)
        {
            sql = "Insert Into CYVORIA_Comment([GoodsID], [NickName], [Email], [Content], [JoinDate], [ShowType], [IsReply], [ReplyContent]) values(@GoodsID, @NickName, @Email, @Content, @JoinDate, @ShowType, @IsReply, @ReplyContent)";
            // Eight values bound in the same positional order as the eight placeholders in the
            // INSERT text.
            OleDbParameter[] para ={ new OleDbParameter("@GoodsID", comment.GoodsID),
			        new OleDbParameter("@NickName", comment.NickName),
			        new OleDbParameter("@Email", comment.Email),
			        new OleDbParameter("@Content", comment.Content),
			        new OleDbParameter("@JoinDate", comment.JoinDate.ToString()),
			        new OleDbParameter("@ShowType", comment.ShowType),
			        new OleDbParameter("@IsReply", comment.IsReply),
			        new OleDbParameter("@ReplyContent", comment.ReplyContent)};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 更新评论
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        public bool CommentUpdate(Business.Comment comment)
        {
            sql = "Update CYVORIA_Comment Set [GoodsID] = @GoodsID, [NickName] = @NickName, [Email] = @Email, [Content] = @Content, [JoinDate] = @JoinDate, [ShowType] = @ShowType, [IsReply] = @IsReply, [ReplyContent] = @ReplyContent  Where [CommentID] = @CommentID ";
            // CommentID is bound last because its placeholder is the last one in the UPDATE text.
            OleDbParameter[] para ={ new OleDbParameter("@GoodsID", comment.GoodsID),
			        new OleDbParameter("@NickName", comment.NickName),
			        new OleDbParameter("@Email", comment.Email),
			        new OleDbParameter("@Content", comment.Content),
			        new OleDbParameter("@JoinDate", comment.JoinDate.ToString()),
			        new OleDbParameter("@ShowType", comment.ShowType),
			        new OleDbParameter("@IsReply", comment.IsReply),
			        new OleDbParameter("@ReplyContent", comment.ReplyContent),
			        new OleDbParameter("@CommentID", comment.CommentID)};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="commentID"></param>
        /// <returns></returns>
        public bool CommentDelete(int commentID)
        {
            // commentID is an int, so only a number enters the concatenated WHERE clause.
            sql = "Delete * from CYVORIA_Comment where CommentID=" + commentID;
            AccHelper.ExecuteNonQuery(sql);
            return true;

        }
        #endregion
        #region Navigation

        /// <summary>
        /// 获取所有导航
        /// </summary>
        /// <returns></returns>
        public DataTable GetNavigation()
        {
            // Entries come back in ascending Orders, the order the Switch and Insert methods
            // maintain.
            sql = "Select * From CYVORIA_Navigation Order by Orders";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        /// <summary>
        /// 获取一个导航
        /// </summary>
        /// <returns></returns>
        public DataRow GetNavigation(int navigationID)
        {
               // Loads the whole navigation table into the shared dataTable and filters it in
               // memory by NID with DataTable.Select; when no row matches, dataRows is empty and
               // indexing [0] throws IndexOutOfRangeException.
               GetNavigation();
               dataRows = dataTable.Select("NID=" + navigationID);
               return dataRows[0];
        }
        /// <summary>
        /// 添加导航
        /// </summary>
        /// <returns></returns>
        public bool NavigationInsert(Navigation navigation)
        {
            // Name and Url go through SqlQuote because they sit inside quoted literals, while
            // Type, Hidden and Orders are added as their ToString text.
            sql = "Insert Into CYVORIA_Navigation(NName,NUrl,Ntype,Hidden,orders) values('" + SqlQuote(navigation.Name) + "','" + SqlQuote(navigation.Url) + "'," + navigation.Type + "," + navigation.Hidden + "," + navigation.Orders + ")";
            AccHelper.ExecuteNonQuery(sql);

            // As with links, the highest NID is taken as the id of the row just inserted and
            // written back into navigation.ID.
            sql = "Select Top 1 NID From CYVORIA_Navigation Order by NID DESC";
            navigation.ID = Convert.ToInt32(AccHelper.ExecuteDataRow(sql)[0]);

            // Setting Orders to the new id places the new entry after the earlier ones and
            // replaces the Orders value from the insert.
            sql = "Update CYVORIA_Navigation SET Orders = " + navigation.ID + " Where NID=" + navigation.ID;
            AccHelper.ExecuteNonQuery(sql);
            // The "DataNavigation" cache entry is cleared after each insert, update, delete and
            // swap here, so any cached copy of the navigation list is rebuilt from the table.
            Cache.RemoveCache("DataNavigation");

            return true;
        }

        /// <summary>
        /// 更新导航
        /// </summary>
        /// <param name="navigation"></param>
        /// <returns></returns>
        public bool NavigationUpdate(Navigation navigation)
        {
            // Text fields are quoted with SqlQuote, while the numeric and flag fields and the NID
            // are concatenated directly.
            sql = "Update CYVORIA_Navigation SET NName='" + SqlQuote(navigation.Name) + "',NUrl='" + SqlQuote(navigation.Url) + "',NType=" + navigation.Type + ",Hidden=" + navigation.Hidden + ",orders=" + navigation.Orders + " Where NID=" + navigation.ID;
            AccHelper.ExecuteNonQuery(sql);
            Cache.RemoveCache("DataNavigation");

            return true;
        }
        /// <summary>
        /// 删除导航
        /// </summary>
        /// <param name="navigationID"></param>
        /// <returns></returns>
        public bool NavigationDelete(int navigationID)
        {
            // The NID is an int, and this delete uses the plain "Delete From" form without the
            // asterisk.
            sql = "Delete From CYVORIA_Navigation Where NID=" + navigationID;
            AccHelper.ExecuteNonQuery(sql);
            Cache.RemoveCache("DataNavigation");

            return true;

        }

        /// <summary>
        /// 交换导航位置
        /// </summary>
        /// <param name="navigation"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool SwitchNavigation(Navigation navigation, string state)
        {
            // As with links, "Up" finds the nearest smaller Orders and any other value finds the
            // nearest larger one.
            if (state == "Up")
            {
                sql = "Select Top 1 * FROM CYVORIA_Navigation Where Orders < " + navigation.Orders + " Order by Orders Desc";
            }
            else
            {
                sql = "Select Top 1 * FROM CYVORIA_Navigation Where Orders > " + navigation.Orders + " Order by Orders ASC";
            }
            dataTable = AccHelper.ExecuteDataTable(sql);
            if (dataTable != null)
            {
                // Column index 0 of the "Select *" row is taken as the neighbour's NID, so this
                // relies on NID being the first column of CYVORIA_Navigation.
                sql = "Update CYVORIA_Navigation Set Orders=" + navigation.Orders + " Where NID=" + dataTable.Rows[0][0];
                AccHelper.ExecuteNonQuery(sql);
                // The entry takes the neighbour's old Orders; both values were captured before the
                // updates, so the swap is complete after these two statements.
                sql = "Update CYVORIA_Navigation Set Orders=" + dataTable.Rows[0]["Orders"] + " Where NID=" + navigation.ID;
                AccHelper.ExecuteNonQuery(sql);
                // The cache is cleared only inside this branch, which is the only path where a
                // swap is written.
                Cache.RemoveCache("DataNavigation");
            }
            return true;
        }
        #endregion
        #region Help
        /// <summary>
        /// 获取所有帮助
        /// </summary>
        /// <returns></returns>
        public DataTable GetHelp()
        {
            // Newest help articles come first by HelpID.
            sql = "Select * from CYVORIA_Help order by HelpID desc ";
            return AccHelper.ExecuteDataTable(sql);

        }
        /// <summary>
        /// 获取一个类型的帮助
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public DataTable GetClassHelps(int classID)
        {
            // Access table names are not case-sensitive, so Cyvoria_Help refers to the same table
            // as CYVORIA_Help.
            sql = "Select * From Cyvoria_Help Where ClassID=" + classID + " Order By HelpID DESC";
            return AccHelper.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 获取1个帮助
        /// </summary>
        /// <param name="helpID"></param>
        /// <returns></returns>
        public DataRow GetHelp(int helpID)
        {
            sql = "Select * From CYVORIA_Help Where HelpID=" + helpID;
            return AccHelper.ExecuteDataRow(sql);
        }
        /// <summary>
        /// 搜索帮助
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        public DataTable SearchHelp(Help h)
        {
            // Only the title is searched; a null Key passes through SqlQuote as null and makes the
            // pattern '%%'.
            sql = "Select * From CYVORIA_Help Where HelpTitle like '%" + SqlQuote(h.Key) + "%' Order BY HelpID DESC";
            return AccHelper.ExecuteDataTable(sql);
            
        }
        /// <summary>
        /// 获取所有帮助的分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetHelpClassAndHelp()
        {
            // The inner join leaves out help articles whose ClassID has no matching category, and
            // without an ORDER BY the database decides the row order.
            sql = " select h.HelpID as HelpID,h.JoinDate,h.HelpTitle as HelpTitle,hc.ClassID,hc.ClassName as ClassName from CYVORIA_Help h inner join CYVORIA_HelpClass hc on h.ClassID = hc.ClassID " ;
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;

        }
        /// <summary>
        /// 增加帮助
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        public bool HelpInsert(Help h)
        {
            sql = "Insert Into CYVORIA_Help([ClassID], [HelpTitle], [HelpContent], [JoinDate]) values(@ClassID, @HelpTitle, @HelpContent, @JoinDate)";
            // Four values bound in the same positional order as the four placeholders in the
            // INSERT text.
            OleDbParameter[] para ={ new OleDbParameter("@ClassID", h.ClassID),
			        new OleDbParameter("@HelpTitle", h.Title),
			        new OleDbParameter("@HelpContent", h.Content),
			        new OleDbParameter("@JoinDate", h.JoinDate.ToString())};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 编辑帮助
        /// </summary>
        /// <param name="h"></param>
        /// <returns></returns>
        public bool HelpUpdate(Help h)
        {
            sql = "Update CYVORIA_Help Set [ClassID] = @ClassID, [HelpTitle] = @HelpTitle, [HelpContent] = @HelpContent, [JoinDate] = @JoinDate  Where [HelpID] = @HelpID " ;
            // HelpID is bound last to match its position in the UPDATE text.
            OleDbParameter[] para ={ new OleDbParameter("@ClassID", h.ClassID),
			        new OleDbParameter("@HelpTitle", h.Title),
			        new OleDbParameter("@HelpContent", h.Content),
			        new OleDbParameter("@JoinDate", h.JoinDate.ToString()),
			        new OleDbParameter("@HelpID", h.ID)};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 删除帮助
        /// </summary>
        /// <param name="helpID"></param>
        /// <returns></returns>
        public bool HelpDelete(int helpID)
        {
            sql = "Delete * from CYVORIA_Help where HelpID=" + helpID;
            AccHelper.ExecuteNonQuery(sql);
            return true;

        }
        /// <summary>
        ///  获取所有帮助分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetHelpClass()
        {
            // Categories with a larger Orders come first, and ties are broken by the newer
            // ClassID; SwitchHelpClass follows this descending order.
            sql = "Select * from CYVORIA_HelpClass Order BY Orders Desc,ClassID DESC";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        /// <summary>
        /// 获取一个帮助分类
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public DataRow GetHelpClass(int classID)
        {
            sql = "Select * from CYVORIA_HelpClass Where ClassID = " + classID;
            dataRow = AccHelper.ExecuteDataRow(sql);
            return dataRow;
        }
        /// <summary>
        /// 获取顶部的帮助分类
        /// </summary>
        /// <param name="_listCount"></param>
        /// <returns></returns>
        public DataTable GetHelpClassTop(int _listCount)
        {
            // _listCount is an int concatenated into TOP; without an ORDER BY the database decides
            // which rows are returned.
            sql = "Select top " + _listCount + " * from CYVORIA_HelpClass";
            return AccHelper.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 增加一个类型
        /// </summary>
        /// <param name="hc"></param>
        /// <returns></returns>
        public bool HelpClassInsert(HelpCategory hc)
        {
            sql = "Insert Into CYVORIA_HelpClass([ClassName], [Orders], [JoinDate]) values(@ClassName, @Orders, @JoinDate)";
            OleDbParameter[] para ={ new OleDbParameter("@ClassName", hc.Name),
			        new OleDbParameter("@Orders", hc.Orders),
			        new OleDbParameter("@JoinDate", hc.JoinDate.ToString())};
            AccHelper.ExecuteNonQuery(sql, para);

            // The highest ClassID is taken as the id of the category just inserted and written
            // back into hc.ID.
            sql = "select top 1 ClassID from CYVORIA_HelpClass order by ClassID desc ";
            hc.ID = Convert.ToInt32(AccHelper.ExecuteDataRow(sql)[0]);

            // Orders is set to the new id, so under the descending sort of GetHelpClass the newest
            // category is listed first.
            sql = "update CYVORIA_HelpClass Set Orders =" + hc.ID + " where ClassID=" + hc.ID;
            AccHelper.ExecuteNonQuery(sql);

            return true;
        }
        /// <summary>
        /// 更新一个类型
        /// </summary>
        /// <param name="hc"></param>
        /// <returns></returns>
        public bool HelpClassUpdate(HelpCategory hc)
        {
            sql = "Update CYVORIA_HelpClass Set [ClassName] = @ClassName, [Orders] = @Orders, [JoinDate] = @JoinDate  Where [ClassID] = @ClassID " ;
            OleDbParameter[] para ={ new OleDbParameter("@ClassName", hc.Name),
			        new OleDbParameter("@Orders", hc.Orders),
			        new OleDbParameter("@JoinDate", hc.JoinDate.ToString()),
			        new OleDbParameter("@ClassID", hc.ID)};
            AccHelper.ExecuteNonQuery(sql, para);

            return true;
        }
        /// <summary>
        /// 删除某个类型和该类型下的所有帮助
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public bool HelpDeleteClass(int classID)
        {
            // Only CYVORIA_Help rows of the class are removed here; the category row itself stays
            // until HelpClassDelete runs.
            sql = "Delete * from CYVORIA_Help Where ClassID=" + classID;
            AccHelper.ExecuteNonQuery(sql);
            return true;
        }

     
        /// <summary>
        /// 删除分类
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public bool HelpClassDelete(int classID)
        {
            // Removes only the category row; any help articles still in that class then drop out
            // of GetHelpClassAndHelp because of its inner join.
            sql = "Delete * from CYVORIA_HelpClass Where ClassID=" + classID;
            AccHelper.ExecuteNonQuery(sql);
            return true;

        }
        /// <summary>
        /// 交换帮助分类的位置
        /// </summary>
        /// <param name="hc"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool SwitchHelpClass(HelpCategory hc, string state)
        {
            // Here "Up" finds the nearest larger Orders, the reverse of links and navigation,
            // which fits GetHelpClass listing larger Orders first: for Orders 5 with others at 3
            // and 8, the row with 8 is chosen.
            if (state == "Up")
            {
                sql = "Select Top 1 * from CYVORIA_HelpClass where Orders > " + hc.Orders + " Order by Orders asc";
            }
            else
            {
                // Moving down finds the nearest smaller Orders, the row with 3 in the same
                // example.
                sql = "Select top 1 * from CYVORIA_HelpClass where Orders < " + hc.Orders + " Order by Orders Desc";
            }

            dataTable = AccHelper.ExecuteDataTable(sql);
            // The swap reads Rows[0] and exchanges the two Orders values, with each value captured
            // before either update; no cache entry is cleared for help categories.
            if (dataTable != null)
            {
                sql = "Update CYVORIA_HelpClass Set Orders=" + hc.Orders + " where ClassID=" + dataTable.Rows[0]["ClassID"];
                AccHelper.ExecuteNonQuery(sql);

                sql = "Update CYVORIA_HelpClass Set Orders=" + dataTable.Rows[0]["Orders"] + " where ClassID=" + hc.ID;
                AccHelper.ExecuteNonQuery(sql);
            }
            return true;
        }
        /// <summary>
        /// Returns every shipping-method row, without a filter or an ORDER BY, and also leaves the
        /// result in the shared dataTable.
        /// </summary>
        public DataTable GetSendMethod()
        {
            sql = "SELECT * FROM CYVORIA_SendMethod";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }
        #endregion
    }
}
