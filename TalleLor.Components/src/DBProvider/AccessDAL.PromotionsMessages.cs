/*
 * Runs Access database queries through AccHelper for sales promotions, the results each promotion
 * grants, gift certificates held by users, site messages between users, and customer-service IM
 * entries. Reads build their SQL in the shared sql field and store the outcome in the instance
 * dataTable or dataRow field before returning it, so each call replaces what the previous one left
 * there. Writes pass values as OleDbParameter arrays. Inserts, updates and deletes of promotions
 * and results return true only when exactly one row changed, while message and IM writes mostly
 * return true without checking. ID lists passed in as strings go through SafeIDs before they are
 * placed in IN clauses.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Components.DBProvider
{
    /// <summary>
    /// TalleLor 商城系统 Access 数据访问层类
    /// </summary>
    public partial class AccessDAL : IDataProvider
    {
        #region 各种变量和属性定义

        /// <summary>
        /// 数据库配置信息表的名称
        /// </summary>
        private readonly string dataConfig = "dataConfig";

        /// <summary>
        /// 数据库日志信息表的名称
        /// </summary>
        private readonly string dataLog = "dataLog";

        /// <summary>
        /// 数据库收订人信息表的名称
        /// </summary>
        private readonly string dataConsignee = "dataConsignee";

        /// <summary>
        /// 数据库商品分类信息表的名称
        /// </summary>
        private readonly string dataClass = "dataClass";

        /// <summary>
        /// 查询条件
        /// </summary>
        private string where = " 1 = 1 ";

        /// <summary>
        /// 查询语句
        /// </summary>
        private string str = "";

        /// <summary>
        /// 表不存在
        /// </summary>
        protected bool haveError = false;

        /// <summary>
        /// 数据集，用于数据查询
        /// </summary>
        protected DataSet dataSet = new DataSet();

        /// <summary>
        /// 数据表，用于数据查询
        /// </summary>
        protected DataTable dataTable = new DataTable();

        #endregion
        #region 构造函数
        public AccessDAL()
        {
        }
        #endregion

        #region IDataProvider 成员

        
        #region 优惠相关 2009-5-28


        /// <summary>
        /// 用户领取的礼券
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <returns></returns>
        public DataTable GetUserGiftCertificate(int userID)
        {
            // Rows with gcCount of 0 or less are left out, and the join yields one row for each
            // CYVORIA_GCUser entry the user has.
            sql = "select gc.*,gcCount from CYVORIA_GiftCertificate as gc inner join CYVORIA_GCUser as gcu on gc.GCID = gcu.GCID where gcCount > 0 and UserID=" + userID.ToString();
            dataTable = AccHelper.ExecuteDataTable(sql);

            // The returned table is the same object held in the dataTable field, which the next
            // query replaces.
            return dataTable;
        }





        /// <summary>
        /// 获取销售促销信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSalesPromotions()
        {
            // No filter is applied, so every promotion comes back, enabled or not, in the order
            // the database returns them.
            sql = "select * from CYVORIA_SalesPromotion ";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 获取销售促销信息
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public DataRow GetSalesPromotion(int id)
        {
            sql = "select * from CYVORIA_SalesPromotion where SPID = " + id.ToString();
            // The id is an int, so the concatenated text can only be a plain number, for example
            // "where SPID = 12".
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;
        }
        /// <summary>
        /// 销售促销添加
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool SalesPromotionInsert(TalleLor.Components.Business.SalesPromotion sp)
        {
            bool result;
            string sql = "Insert Into CYVORIA_SalesPromotion([SPName],[SPType],[StartTime],[EndTime],[Enabled],[Explain],[IsAllGoods]) values(@SPName,@SPType,@StartTime,@EndTime,@Enabled,@Explain,@IsAllGoods)";
            // OLE DB binds parameters by position, not by name, so this array must list values in
            // the same order as the placeholders in the SQL text.
            OleDbParameter[] dbParams = new OleDbParameter[]{ 
            new OleDbParameter("@SPName", sp.Name) , 
            new OleDbParameter("@SPType", sp.SPType) , 
            new OleDbParameter("@StartTime",sp.StartTime.ToString()) ,
            new OleDbParameter("@EndTime",sp.EndTime.ToString()) ,
            new OleDbParameter("@Enabled",sp.Enabled) ,
            new OleDbParameter("@Explain",sp.Explain) ,
            new OleDbParameter("@IsAllGoods",sp.IsAllGoods)
		};
            result = AccHelper.ExecuteNonQuery(sql, dbParams) == 1;
            return result;
        }

        /// <summary>
        /// 销售促销更新
        /// </summary>
        /// <param name="sp"></param>
        /// <returns></returns>
        public bool SalesPromotionUpdate(TalleLor.Components.Business.SalesPromotion sp)
        {
            bool result;
            string sql = "Update CYVORIA_SalesPromotion Set [SPName] = @SPName, [SPType] = @SPType, [StartTime] = @StartTime, [EndTime] = @EndTime, [Enabled] = @Enabled, [Explain] = @Explain, [IsAllGoods] = @IsAllGoods  Where [SPID] = @SPID ";
            // @SPID comes last because the WHERE placeholder is last in the statement; moving it
            // would bind the ID to another column.
            OleDbParameter[] dbParams = new OleDbParameter[]{ 
            new OleDbParameter("@SPName", sp.Name) , 
            new OleDbParameter("@SPType", sp.SPType) , 
            new OleDbParameter("@StartTime",sp.StartTime.ToString()) ,
            new OleDbParameter("@EndTime",sp.EndTime.ToString()) ,
            new OleDbParameter("@Enabled",sp.Enabled) ,
            new OleDbParameter("@Explain",sp.Explain) ,
            new OleDbParameter("@IsAllGoods",sp.IsAllGoods),
            new OleDbParameter("@SPID",sp.ID)
            };

            result = AccHelper.ExecuteNonQuery(sql, dbParams) == 1;
            return result;
        }

        /// <summary>
        /// 销售促销删除
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public bool SalesPromotionDelete(int id)
        {
            bool flag = false;
            sql = "delete * from CYVORIA_SalesPromotion where SPID = " + id.ToString();
            int intResult = AccHelper.ExecuteNonQuery(sql);
            // Any affected count other than 1, including 0 for an unknown id, gives false.
            if (intResult == 1)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 根据启用打开和是所有商品查询总促销数
        /// </summary>
        /// <returns></returns>
        public int GetSalesPromotionCountByEnabledAndIsAllGoods()
        {
            int count = 0;
            sql = "select * from CYVORIA_SalesPromotion where Enabled = true and IsAllGoods = true";
            dataRow = AccHelper.ExecuteDataRow(sql);
            // The method returns 0 when no enabled all-goods promotion exists, and otherwise the
            // SPID of the row ExecuteDataRow returns.
            if (dataRow != null)
            {
                count = Convert.ToInt32(dataRow["SPID"]);
            }
            return count;
        }

        /// <summary>
        /// 获得销售促销结果
        /// </summary>
        /// <param name="SPType">促销类型</param>
        /// <param name="spID">促销编号</param>
        /// <returns></returns>
        public DataTable GetSalesPromotionResultsBySPID(int SPType, int spID)
        {
            // Type 1 joins results to goods through Re = GoodsID. Type 2 joins them to gift
            // certificates through Re = GCID and also exposes spr.ID as sprid. Type 3 reads result
            // rows alone. Each type lists the newest result first by ID.
            switch (SPType)
            {
                case 1:
                    sql = "select spr.*,GoodsID,GoodsNumber,GoodsName,GoodsUnit from CYVORIA_SalesPromotionResult as spr inner join CYVORIA_Goods as g on spr.Re = g.GoodsID where spr.SPID = " + spID + " order by ID desc";
                    break;
                case 2:
                    sql = "select spr.ID as sprid, spr.*, GCNumber,GCName from CYVORIA_SalesPromotionResult as spr inner join CYVORIA_GiftCertificate as gc on spr.Re = gc.GCID where spr.SPID = " + spID + " order by ID desc";
                    break;
                case 3:
                    sql = "select * from CYVORIA_SalesPromotionResult where SPID = " + spID + " order by ID desc";
                    break;
            }
            // Whichever type was chosen, its query runs once here and the table lands in the
            // shared dataTable field.
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 根据促销编号字符串获得销售促销结果
        /// </summary>
        /// <param name="spIDs">促销编号</param>
        /// <param name="spType"></param>
        /// <returns></returns>
        public DataTable GetSalesPromotionResultsBySPIDs(string spIDs, int spType)
        {
            // SafeIDs reduces the list to comma-separated integers before it is placed in the IN
            // clause; for example, "4, 9" becomes "4,9".
            spIDs = SafeIDs(spIDs);
            // Each type mirrors GetSalesPromotionResultsBySPID but covers several promotions and
            // sorts by MinConsumeMoney from highest to lowest.
            switch (spType)
            {
                case 1:
                    sql = "select spr.*,GoodsID,GoodsNumber,GoodsName,GoodsUnit from CYVORIA_SalesPromotionResult as spr inner join CYVORIA_Goods as g on spr.Re = g.GoodsID where spr.SPID in (" + spIDs + ") order by MinConsumeMoney desc";
                    break;
                case 2:
                    sql = "select spr.ID as sprid, spr.*, GCNumber,GCName from CYVORIA_SalesPromotionResult as spr inner join CYVORIA_GiftCertificate as gc on spr.Re = gc.GCID where spr.SPID in (" + spIDs + ") order by spr.MinConsumeMoney desc";
                    break;
                case 3:
                    sql = "select * from CYVORIA_SalesPromotionResult where SPID in (" + spIDs + ") order by MinConsumeMoney desc";
                    break;
            }
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }


        /// <summary>
        /// 根据促销结果编号字符串，获取相关的数据列表
        /// </summary>
        /// <param name="sprIDs"></param>
        /// <param name="spType"></param>
        /// <returns></returns>
        public DataTable GetSalesPromotionResultsBySPRIDs(string sprIDs, int spType)
        {
            // The filtering is the same as for promotion IDs, but these IDs match the result rows'
            // own ID column (spr.ID).
            sprIDs = SafeIDs(sprIDs);
            switch (spType)
            {
                case 1:
                    sql = "select spr.*,GoodsID,GoodsNumber,GoodsName,GoodsUnit from CYVORIA_SalesPromotionResult as spr inner join CYVORIA_Goods as g on spr.Re = g.GoodsID where spr.ID in (" + sprIDs + ") order by MinConsumeMoney desc";
                    break;
                case 2:
                    sql = "select spr.ID as sprid, spr.*, GCNumber,GCName from CYVORIA_SalesPromotionResult as spr inner join CYVORIA_GiftCertificate as gc on spr.Re = gc.GCID where spr.ID in (" + sprIDs + ") order by spr.MinConsumeMoney desc";
                    break;
                case 3:
                    sql = "select * from CYVORIA_SalesPromotionResult where ID in (" + sprIDs + ") order by MinConsumeMoney desc";
                    break;
            }
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 过滤编号字符串，只保留以逗号分隔的整数编号
        /// </summary>
        /// <param name="ids">编号字符串</param>
        /// <returns></returns>
        private static string SafeIDs(string ids)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            StringBuilder sb = new StringBuilder();
            // For example, " 3, x,5 ,,-2" yields "3,5,-2". Tokens are trimmed, any that
            // int.TryParse rejects are dropped, and order and duplicates are kept. The parsed
            // value is written back, so "+4" becomes "4". When no token parses, the result is an
            // empty string.
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    // A comma goes in only before the second and later kept IDs, so dropped tokens
                    // leave no empty gaps or leading comma.
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(id);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据编号获得销售促销结果
        /// </summary>
        /// <param name="sprID">结果编号</param>
        /// <returns></returns>
        public DataRow GetSalesPromotionResult(int sprID)
        {
            // Looks up one result row by its own ID rather than by promotion.
            sql = "select * from CYVORIA_SalesPromotionResult where ID = " + sprID.ToString();
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;
        }

        /// <summary>
        /// 获得销售促销结果
        /// </summary>
        /// <param name="spid">促销编号</param>
        /// <param name="promotionResult">商品或礼券编号</param>
        /// <returns></returns>
        public DataRow GetSalesPromotionResult(int spid, int promotionResult)
        {
            // Finds the result row that links one promotion to one goods or certificate ID through
            // the Re column.
            sql = "select * from CYVORIA_SalesPromotionResult where SPID = " + spid.ToString() + " and Re=" + promotionResult.ToString();
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;
        }
        /// <summary>
        /// 销售促销结果添加
        /// </summary>
        /// <param name="spr"></param>
        /// <returns></returns>
        public bool SalesPromotionResultInsert(TalleLor.Components.Business.SalesPromotionResult spr)
        {
            bool result;
            // The Result property is stored in column Re, which the lookup methods join against
            // goods or gift certificates depending on promotion type.
            string sql = "Insert Into CYVORIA_SalesPromotionResult([SPID],[Re],[MinConsumeMoney],[AppendGoodsMoney],[PresentMode]) values(@SPID,@Re,@MinConsumeMoney,@AppendGoodsMoney,@PresentMode)";
            OleDbParameter[] dbParams = new OleDbParameter[]{ 
            new OleDbParameter("@SPID", spr.SPID) , 
            new OleDbParameter("@Re", spr.Result) , 
            new OleDbParameter("@MinConsumeMoney",spr.MinConsumeMoney) ,
            new OleDbParameter("@AppendGoodsMoney",spr.AppendGoodsMoney) ,
            new OleDbParameter("@PresentMode",spr.PresentMode) 
		};
            // True only when exactly one row was inserted.
            result = AccHelper.ExecuteNonQuery(sql, dbParams) == 1;
            return result;
        }

        /// <summary>
        /// 销售促销结果更新
        /// </summary>
        /// <param name="spr"></param>
        /// <returns></returns>
        public bool SalesPromotionResultUpdate(TalleLor.Components.Business.SalesPromotionResult spr)
        {
            bool flag = false;
            string sql = "Update CYVORIA_SalesPromotionResult Set [SPID] = @SPID, [Re] = @Re, [MinConsumeMoney] = @MinConsumeMoney, [AppendGoodsMoney] = @AppendGoodsMoney, [PresentMode] = @PresentMode  Where [ID] = @ID ";
            // @ID is last so it lines up with the WHERE placeholder, since OLE DB binds by
            // position.
            OleDbParameter[] dbParams = new OleDbParameter[]{ 
            new OleDbParameter("@SPID", spr.SPID) , 
            new OleDbParameter("@Re", spr.Result) , 
            new OleDbParameter("@MinConsumeMoney",spr.MinConsumeMoney) ,
            new OleDbParameter("@AppendGoodsMoney",spr.AppendGoodsMoney), 
            new OleDbParameter("@PresentMode",spr.PresentMode),
            new OleDbParameter("@ID",spr.ID)
            };

            // True only when exactly one row was updated.
            flag = AccHelper.ExecuteNonQuery(sql, dbParams) == 1;
            return flag;
        }

        /// <summary>
        /// 销售促销结果删除
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public bool SalesPromotionResultDelete(int id)
        {
            bool flag = false;
            // Returns true only when exactly one result row was removed.
            sql = "delete * from CYVORIA_SalesPromotionResult where ID = " + id.ToString();
            int intResult = AccHelper.ExecuteNonQuery(sql);
            if (intResult == 1)
            {
                flag = true;
            }
            return flag;
        }

        #endregion



        #region 短信息 2009-6-4

        /// <summary>
        /// 发送短信息
        /// </summary>
        /// <param name="sm">短信息</param>
        /// <returns></returns>
        public bool SiteMessageInsert(TalleLor.Components.Business.SiteMessage sm)
        {

            // Every column comes from the caller, including the read, reply and deletion flags and
            // JoinTime, which is stored as DateTime.ToString() text.
            sql = "Insert Into CYVORIA_SiteMessage(ParentID,SenderUserID,RecipientUserID,Subject,Content,JoinTime,IsSenderDelete,IsRecipientDelete,IsRead,IsReply) " +
                        " values(@ParentID,@SenderUserID,@RecipientUserID,@Subject,@Content,@JoinTime,@IsSenderDelete,@IsRecipientDelete,@IsRead,@IsReply)";
            OleDbParameter[] dbParams = new OleDbParameter[]{
                new OleDbParameter("@ParentID",sm.ParentID),
                new OleDbParameter("@SenderUserID",sm.SenderUserID),
                new OleDbParameter("@RecipientUserID",sm.RecipientUserID),
                new OleDbParameter("@Subject",sm.Subject),
                new OleDbParameter("@Content",sm.Content),
                new OleDbParameter("@JoinTime",sm.JoinTime.ToString()),
                new OleDbParameter("@IsSenderDelete",sm.IsSenderDelete),
                new OleDbParameter("@IsRecipientDelete",sm.IsRecipientDelete),
                new OleDbParameter("@IsRead",sm.IsRead),
                new OleDbParameter("@IsReply",sm.IsReply)
            };
            // The affected-row count is discarded, so the method returns true whenever this call
            // returns.
            AccHelper.ExecuteNonQuery(sql, dbParams);

            return true;
        }

        /// <summary>
        /// 修改短信息
        /// </summary>
        /// <param name="sm">短信息</param>
        /// <returns></returns>
        public bool SiteMessageUpdate(TalleLor.Components.Business.SiteMessage sm)
        {
            // Only the four status flags change; subject, content, sender, recipient and time stay
            // as first inserted.
            sql = "update CYVORIA_SiteMessage set IsSenderDelete = @IsSenderDelete,IsRecipientDelete = @IsRecipientDelete,IsRead = @IsRead,IsReply = @IsReply where MessageID = @MessageID";
            OleDbParameter[] dbParams = new OleDbParameter[]{
                new OleDbParameter("@IsSenderDelete",sm.IsSenderDelete),
                new OleDbParameter("@IsRecipientDelete",sm.IsRecipientDelete),
                new OleDbParameter("@IsRead",sm.IsRead),
                new OleDbParameter("@IsReply",sm.IsReply),
                new OleDbParameter("@MessageID",sm.ID)
            };
            AccHelper.ExecuteNonQuery(sql, dbParams);

            return true;
        }

        /// <summary>
        /// 删除短信息
        /// </summary>
        /// <param name="messageID">短消息编号</param>
        /// <returns></returns>
        public bool SiteMessageDelete(int messageID)
        {
            bool flage = false;
            sql = "delete from CYVORIA_SiteMessage where messageID = " + messageID.ToString();
            // Returns true only when exactly one message was removed.
            int intResult = AccHelper.ExecuteNonQuery(sql);
            if (intResult == 1)
            {
                flage = true;
            }
            return flage;
        }

        /// <summary>
        /// 获取用户新收到短信息数
        /// </summary>
        /// <param name="uID">用户编号</param>
        /// <returns></returns>
        public int GetUserNewMessage(int uID)
        {
            // Counts messages to the user that are unread and not deleted on the recipient's side.
            sql = "Select Count(*) From CYVORIA_SiteMessage Where IsRecipientDelete = false and IsRead = false and RecipientUserID = " + uID.ToString();
            object objResult = AccHelper.ExecuteScalar(sql);
            // Count(*) always yields one value, so a user with no messages gets 0.
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// 根据消息编号获得消息内容
        /// </summary>
        /// <param name="messageID">消息编号</param>
        /// <returns></returns>
        public DataRow GetSiteMessage(int messageID)
        {
            sql = "select * from CYVORIA_SiteMessage where MessageID = " + messageID.ToString();
            // Reads a single message by its ID, whatever its read or deletion flags.
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;
        }

        /// <summary>
        /// 获取某条短信息的回复
        /// </summary>
        /// <param name="parentID">父编号</param>
        /// <returns></returns>
        public DataTable GetSiteMessages(int parentID)
        {
            // Replies are found by ParentID and listed newest first by JoinTime.
            sql = "select * from CYVORIA_SiteMessage where ParentID = " + parentID.ToString() + " order by JoinTime desc";
            dataTable = AccHelper.ExecuteDataTable(sql);
            return dataTable;
        }

        /// <summary>
        /// 获取某个用户收到的消息列表
        /// </summary>
        /// <param name="uID">用户编号</param>
        /// <param name="isOnlyNew">是否只获取新消息</param>
        /// <param name="isOnlyNoreply">是否只获取没有答复的</param>
        /// <returns></returns>
        public DataTable GetUserRecivedSiteMessage(int uID,bool isOnlyNew,bool isOnlyNoreply)
        {
            // Messages the recipient deleted are always excluded. Each flag adds one more AND
            // condition, and with both set the list holds unread messages that still have no
            // reply.
            sql = "select * from CYVORIA_SiteMessage where IsRecipientDelete = false and RecipientUserID = " + uID.ToString();
            if (isOnlyNew)
            {
                sql += " and IsRead = false";
            }
            if (isOnlyNoreply)
            {
                sql += " and IsReply = false";
            }
            // The ORDER BY must be appended after all WHERE conditions.
            sql += " order by JoinTime desc";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }

        /// <summary>
        /// 获取用户发出的消息列表
        /// </summary>
        /// <param name="uID">用户编号</param>
        /// <returns></returns>
        public DataTable GetUserSendedSiteMessage(int uID)
        {
            // Messages the sender deleted are hidden from this list, whatever the recipient's
            // flags.
            sql = " select * from CYVORIA_SiteMessage where IsSenderDelete = false and SenderUserID = " + uID.ToString() + " order by JoinTime desc";
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        #endregion

        #region  在线客服2009-6-15

        /// <summary>
        /// 在线客服添加
        /// </summary>
        /// <param name="csIM">客服IM</param>
        /// <returns></returns>
        public bool CustomerServiceIMInsert(TalleLor.Components.Business.IM csIM)
        {
            sql = @"insert into CYVORIA_CustomerServiceIM(IMNumber,IMName,ImageTip,IMType,ShowMode,IsShow)
					values(@IMNumber,@IMName,@ImageTip,@IMType,@ShowMode,@IsShow)";
            // Values follow the column order IMNumber, IMName, ImageTip, IMType, ShowMode, IsShow,
            // because binding is positional.
            OleDbParameter[] dbParams = new OleDbParameter[]{
                new OleDbParameter("@IMNumber",csIM.IMNumber),
                new OleDbParameter("@IMName",csIM.IMName),
                new OleDbParameter("@IamgeTip",csIM.ImageTip),
                new OleDbParameter("@IMType",csIM.IMType),
                new OleDbParameter("@ShowMode",csIM.ShowMode),
                new OleDbParameter("@IsShow",csIM.IsShow)
            };
            // The affected count is ignored, and the method returns true once the call completes.
            AccHelper.ExecuteNonQuery(sql, dbParams);

            return true;
        }

        /// <summary>
        /// 在线客服更新
        /// </summary>
        /// <param name="csIM">客服IM</param>
        /// <returns></returns>
        public bool CustomerServiceIMUpdate(TalleLor.Components.Business.IM csIM)
        {
            sql = @"update CYVORIA_CustomerServiceIM set IMNumber = @IMNumber,IMName = @IMName,ImageTip = @ImageTip
					,IMType = @IMType,ShowMode = @ShowMode,IsShow = @IsShow where ID = @ID";
            // The ID parameter sits last to line up with the WHERE placeholder.
            OleDbParameter[] dbParams = new OleDbParameter[]{
                new OleDbParameter("@IMNumber",csIM.IMNumber),
                new OleDbParameter("@IMName",csIM.IMName),
                new OleDbParameter("@IamgeTip",csIM.ImageTip),
                new OleDbParameter("@IMType",csIM.IMType),
                new OleDbParameter("@ShowMode",csIM.ShowMode),
                new OleDbParameter("@IsShow",csIM.IsShow),
                new OleDbParameter("@ID",csIM.ID)
            };
            AccHelper.ExecuteNonQuery(sql, dbParams);

            return true;
        }

        /// <summary>
        /// 在线客服删除
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public bool CustomerServiceIMDelete(int id)
        {
            sql = "delete from CYVORIA_CustomerServiceIM where ID = " + id.ToString();
            // The affected count is ignored, so deleting an ID that does not exist still returns
            // true.
            AccHelper.ExecuteNonQuery(sql);

            return true;
        }

        /// <summary>
        /// 获取在线客服
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public DataRow GetCSIM(int id)
        {
            // Reads one IM entry by ID, regardless of its IsShow flag.
            sql = "select * from CYVORIA_CustomerServiceIM where ID = " + id.ToString();
            dataRow = AccHelper.ExecuteDataRow(sql);

            return dataRow;
        }

        /// <summary>
        /// 获取所有的在线客服
        /// </summary>
        /// <param name="isShow"></param>
        /// <returns></returns>
        public DataTable GetAllCSIM(bool isShow)
        {
            sql = "select * from CYVORIA_CustomerServiceIM";
            // With isShow false every entry is returned, shown or hidden; with true only entries
            // whose IsShow is true remain.
            if (isShow)
            {
                sql += " where IsShow = true";
            }
            dataTable = AccHelper.ExecuteDataTable(sql);

            return dataTable;
        }
        #endregion

        #endregion

    }
}
