/*
 * Implements part of IDataProvider for SQL Server, covering template classes, gift certificates
 * and their per-user bindings, sales promotions and their results, site messages, and
 * customer-service IM entries. Most methods copy an entity's properties into a SqlParameter array
 * and pass a stored-procedure name to the Db accessor. An @Action value picks a branch inside the
 * shared Select procedures. The gift-certificate binding methods instead build SQL text into
 * this.sql and run it directly. Db is created on first use from the ShopData source, so Open,
 * Close and every query share one accessor unless a caller replaces it through the setter.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Components.DBProvider
{
    public partial class SQLServerDAL : IDataProvider
    {
        /// <summary>
        /// This table belongs to the instance, and GCAddUser and GetUserGiftCertificate both
        /// overwrite it, so calls on the same instance share whatever it last held.
        /// </summary>
        protected System.Data.DataTable dataTable=new System.Data.DataTable();
        protected System.Data.DataSet dataSet=new System.Data.DataSet();
        protected bool haveError = false;

        private readonly string dataConfig = "dataConfig";
        private readonly string dataLog = "dataLog";
        private readonly string dataConsignee = "dataConsignee";
        private readonly string dataClass = "dataClass";
        private string str = "";


        /// <summary>
        /// Nothing is prepared here; the Db accessor is created the first time it is read.
        /// </summary>
        public SQLServerDAL()
        {
        }

        #region 模版管理

        /// <summary>
        /// 添加一个模版类别。
        /// </summary>
        /// <returns>返回添加结果。</returns>
        public bool TemplateClassInsert(TemplateClass tc)
        {
            string _storeProc = "CYVORIA_TemplateClass_Insert";
            // Parameters are bound by name, so their order in the array does not matter, except
            // that @TemplateID must stay at index 0, because the next step changes the direction
            // of index 0. @TemplateSign is always sent as an empty string.
            SqlParameter[] _prams = new SqlParameter[10]
			{
                new SqlParameter("@TemplateID",tc.ID),
                new SqlParameter("@TemplateName",tc.Name),
                new SqlParameter("@TemplateSign",""),
                new SqlParameter("@TemplateState",tc.State),
                new SqlParameter("@TemplatePath",tc.Path),
                new SqlParameter("@JoinDate",tc.JoinDate),
                new SqlParameter("@TemplateAlias",tc.Alias),
                new SqlParameter("@TemplateOrder",tc.Order),
                new SqlParameter("@TemplateLanguage",tc.Language),
                new SqlParameter("@TemplateAuthor",tc.Author)
			};
            // Output direction lets the procedure write the ID it assigns back into this
            // parameter; moving another parameter to index 0 would mark the wrong one.
            _prams[0].Direction = ParameterDirection.Output;

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            // The result is true whenever ExecuteNonQuery returns, whatever the number of affected
            // rows.
            return true;
        }

        public bool TemplateClassDelete(int templateClassID)
        {

            // Uses the shorter overload that takes only a procedure name and parameters, with no
            // CommandType argument.
            this.Db.ExecuteNonQuery("CYVORIA_TemplateClass_Delete", new SqlParameter("@TemplateID", templateClassID));
            return true;
        }

        #region 启用或禁用模板

        /// <summary>
        /// 启用或禁用模板
        /// </summary>
        /// <param name="tc">模板类实例</param>
        /// <param name="_state">操作状态，启用或禁用</param>
        public bool SwitchTemplateClass(TemplateClass tc, string _state)
        {
            string _storeProc = "CYVORIA_TemplateClass_Update";

            // @Action "Switch" selects the enable/disable branch of the shared update procedure;
            // _state carries the requested state and the template's current order is sent along
            // with it.
            SqlParameter[] _prams = new SqlParameter[4]
			{
				new SqlParameter("@TemplateID",tc.ID),
                new SqlParameter("@State",_state),
                new SqlParameter("@TemplateOrder",tc.Order),
                new SqlParameter("@Action","Switch")
			};

            // ExecuteScalar's return value is discarded; only the procedure's effect on the row is
            // wanted.
            this.Db.ExecuteScalar(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        #endregion

        #endregion

        #region 礼品卡

        /// <summary>
        /// 获得礼品卡列表。
        /// </summary>
        /// <returns>返回礼品卡列表。</returns>
        public DataTable GetGiftCertificates()
        {
            // @Action "GetAllGiftCertificate" picks the list branch of the shared select
            // procedure.
            return this.Db.ExecuteDataTable("CYVORIA_GiftCertificate_Select", new SqlParameter("@Action", "GetAllGiftCertificate"));
        }

        public DataRow GetGiftCertificate(int id)
        {
            // The fetched row is also kept in this.dataRow, so it stays on the instance until the
            // next lookup replaces it.
            this.dataRow = this.Db.ExecuteDataRow("CYVORIA_GiftCertificate_Select", new SqlParameter("@gcid", id));
            return this.dataRow;
        }

        public DataRow GetGiftCertificate(string number)
        {
            // Looks up by certificate number instead of by ID, chosen with @Action "ByNumber";
            // this result also lands in this.dataRow.
            this.dataRow = this.Db.ExecuteDataRow("CYVORIA_GiftCertificate_Select", 
                new SqlParameter("@Action", "ByNumber"),
                new SqlParameter("@GCNumber", number)
                );
            return this.dataRow;
        }

        /// <summary>
        /// 添加一个礼品卡。
        /// </summary>
        /// <returns>返回添加结果。</returns>
        public bool GiftCertificateInsert(GiftCertificate gc)
        {
            string _storeProc = "CYVORIA_GiftCertificate_Insert";
            // @UserIDs and @UsedUserIDs are sent as empty strings; binding certificates to users
            // is done separately through GCAddUser and GCRemoveUser.
            SqlParameter[] _prams = new SqlParameter[11]
			{
                new SqlParameter("@GCID",gc.ID),
                new SqlParameter("@GCName",gc.Name),
                new SqlParameter("@GCNumber",gc.Number),
                new SqlParameter("@IdentifyingCode",gc.IdentifyingCode),
                new SqlParameter("@GCMoney",gc.Money),
                new SqlParameter("@StartTime",gc.StartTime),
                new SqlParameter("@EndTime",gc.EndTime),
                new SqlParameter("@GCExplain",gc.Explain),
                new SqlParameter("@UserIDs",""),
                new SqlParameter("@UsedUserIDs",""),
                new SqlParameter("@MinConsumeMoney",gc.MinConsumeMoney)
			};
            // Only the insert marks @GCID as Output; the update below sends the same parameter as
            // the key of the row to change.
            _prams[0].Direction = ParameterDirection.Output;

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        /// <summary>
        /// 更新礼品卡信息。
        /// </summary>
        /// <param name="gc"></param>
        /// <returns>返回操作结果。</returns>
        public bool GiftCertificateUpdate(GiftCertificate gc)
        {
            string _storeProc = "CYVORIA_GiftCertificate_Update";
            // Same eleven parameters as the insert, but every one stays an input, so gc.ID must
            // already hold the ID of an existing certificate.
            SqlParameter[] _prams = new SqlParameter[11]
			{
				new SqlParameter("@GCID",gc.ID),
                new SqlParameter("@GCName",gc.Name),
                new SqlParameter("@GCNumber",gc.Number),
                new SqlParameter("@IdentifyingCode",gc.IdentifyingCode),
                new SqlParameter("@GCMoney",gc.Money),
                new SqlParameter("@StartTime",gc.StartTime),
                new SqlParameter("@EndTime",gc.EndTime),
                new SqlParameter("@GCExplain",gc.Explain),
                new SqlParameter("@UserIDs",""),
                new SqlParameter("@UsedUserIDs",""),
                new SqlParameter("@MinConsumeMoney",gc.MinConsumeMoney)
			};

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);
            
            return true;
        }

        public bool GiftCertificateDelete(int id)
        {
            // Deletes by the certificate key passed as @gcid, through the overload without a
            // CommandType argument.
            this.Db.ExecuteNonQuery("CYVORIA_GiftCertificate_Delete", new SqlParameter("@gcid", id));

            return true;
        }

        #region 会员绑定礼品卡

        /// <summary>
        /// 取消会员对礼品卡的使用权
        /// </summary>
        /// <param name="gcid">礼品卡的id（CYVORIA_GiftCertificate 表的主键）.</param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool GCRemoveUser(int gcid, int userID)
        {
            bool _result = false;
            // Uses one of the user's remaining uses of a certificate by subtracting 1 from gcCount
            // for this GCID and UserID pair; both values are integers written straight into the
            // SQL text.
            this.sql = "update CYVORIA_GCUser set gcCount = gcCount - 1 where gcid = " + gcid + " and UserID=" + userID ;
            int _i = this.Db.ExecuteNonQuery(this.sql);
            // True only when exactly one row changed. A result of 0 (no binding for this pair) or
            // of 2 or more (several binding rows for the pair) both give false.
            if (_i == 1)
            {
                _result = true;
            }
            return _result;
        }

        /// <summary>
        /// 绑定礼品卡到会员。
        /// </summary>
        /// <param name="gcid"></param>
        /// <param name="userID"></param>
        /// <returns>返回操作结果</returns>
        public bool GCAddUser(int gcid, int userID ,Boolean actication)
        {
            bool result = false;
            // Looks for an existing binding row for this certificate and user before deciding
            // between insert and update.
            this.sql = "select * from CYVORIA_GCUser where GCID=" + gcid + " and UserID=" + userID;
            this.dataTable = this.Db.ExecuteDataTable(this.sql);
            // Only a null result leads to the insert, with gcCount starting at 1, and only that
            // branch sets result to true; any returned table, even one with no rows, goes to the
            // else branch.
            if (this.dataTable == null)
            {
                this.sql = "insert into CYVORIA_GCUser(GCID,UserID,gcCount) values( " + gcid + "," + userID + ",1)";
                this.Db.ExecuteNonQuery(this.sql);
                result = true;
            }
            else
            {
                // When actication is false an existing binding gets one more use, e.g. gcCount 2
                // becomes 3; when it is true the count is left unchanged. Either way this branch
                // returns false.
                if (!actication)
                {
                    this.sql = "update CYVORIA_GCUser set gcCount = gcCount + 1 where gcid = " + gcid + " and UserID=" + userID;
                    this.Db.ExecuteNonQuery(this.sql);
                }
                
            }
            return result;
        }

        /// <summary>
        /// 获得会员绑定的礼品卡。
        /// </summary>
        /// <param name="userID"></param>
        /// <returns>返回待消费的会员礼品卡。</returns>
        public DataTable GetUserGiftCertificate(int userID)
        {
            // The inner join returns only cards that have a CYVORIA_GCUser row for this user. A row
            // whose gcCount has reached 0 is still returned, because gcCount is not filtered.
            this.sql = "select gc.*,gcCount from CYVORIA_GiftCertificate as gc inner join CYVORIA_GCUser as gcu on gc.GCID = gcu.GCID where UserID=" + userID;
            this.dataTable = this.Db.ExecuteDataTable(this.sql);
            return this.dataTable;
        }

        #endregion

        #endregion

        #region 促销活动

        /// <summary>
        /// 获得促销活动列表。
        /// </summary>
        /// <returns>返回促销活动列表。</returns>
        public DataTable GetSalesPromotions()
        {
            // @Action "GetAllSalesPromotion" picks the list branch of the shared promotion select
            // procedure.
            return this.Db.ExecuteDataTable("CYVORIA_SalesPromotion_Select", new SqlParameter("@Action", "GetAllSalesPromotion"));
        }

        /// <summary>
        /// 获得一个促销活动实体。
        /// </summary>
        /// <param name="id"></param>
        /// <returns>返回促销活动实体。</returns>
        public DataRow GetSalesPromotion(int id)
        {
            // No @Action is sent here; the select procedure is called with @SPID alone to return
            // one promotion row.
            return this.Db.ExecuteDataRow("CYVORIA_SalesPromotion_Select", new SqlParameter("@SPID", id));
        }

        /// <summary>
        /// 添加一个促销活动。
        /// </summary>
        /// <returns>返回添加结果。</returns>
        public bool SalesPromotionInsert(SalesPromotion sp)
        {
            string _storeProc = "CYVORIA_SalesPromotion_Insert";
            // Parameter order is free because binding is by name, but @SPID must remain at index 0
            // for the Output change that follows.
            SqlParameter[] _prams = new SqlParameter[8]
			{
                new SqlParameter("@SPID",sp.ID),
                new SqlParameter("@SPName",sp.Name),
                new SqlParameter("@SPType",sp.SPType),
                new SqlParameter("@StartTime",sp.StartTime),
                new SqlParameter("@EndTime",sp.EndTime),
                new SqlParameter("@Enabled",sp.Enabled),
                new SqlParameter("@Explain",sp.Explain),
                new SqlParameter("@IsAllGoods",sp.IsAllGoods)
			};
            _prams[0].Direction = ParameterDirection.Output;

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        /// <summary>
        /// 更新促销活动。
        /// </summary>
        /// <returns>返回操作结果。</returns>
        public bool SalesPromotionUpdate(SalesPromotion sp)
        {
            string _storeProc = "CYVORIA_SalesPromotion_Update";
            // All eight parameters stay inputs, so sp.ID selects which promotion the update
            // procedure changes.
            SqlParameter[] _prams = new SqlParameter[8]
			{
				new SqlParameter("@SPID",sp.ID),
                new SqlParameter("@SPName",sp.Name),
                new SqlParameter("@SPType",sp.SPType),
                new SqlParameter("@StartTime",sp.StartTime),
                new SqlParameter("@EndTime",sp.EndTime),
                new SqlParameter("@Enabled",sp.Enabled),
                new SqlParameter("@Explain",sp.Explain),
                new SqlParameter("@IsAllGoods",sp.IsAllGoods)
			};

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        public bool SalesPromotionDelete(int id)
        {

            // Deletes one promotion by @SPID.
            this.Db.ExecuteNonQuery("CYVORIA_SalesPromotion_Delete", new SqlParameter("@SPID", id));
            return true;
        }

        public int GetSalesPromotionCountByEnabledAndIsAllGoods()
        {
            // Convert.ToInt32 turns a null scalar into 0, so a missing result reads as zero
            // matching promotions.
            return Convert.ToInt32(this.Db.ExecuteScalar("CYVORIA_SalesPromotion_Select", new SqlParameter("@Action", "GetSalesPromotionByEnabledAndIsAllGoods")));
        }

        /// <summary>
        /// 获得促销活动结果列表。
        /// </summary>
        /// <param name="SPType">促销活动类型。</param>
        /// <param name="spID">-1：免邮费设置。</param>
        /// <returns></returns>
        public DataTable GetSalesPromotionResultsBySPID(int SPType, int spID)
        {
            // Both SPType and SPID are passed, so the procedure can narrow the results to one
            // promotion of one type.
            return this.Db.ExecuteDataTable("CYVORIA_SalesPromotionResult_Select",
                    new SqlParameter("@Action", "GetSalesPromotionResults"),
                    new SqlParameter("@SPID", spID),
                    new SqlParameter("@SPType", SPType)
                );
        }

        /// <summary>
        /// 根据促销活动编号列表（列表形式为：SPID=1 or SPID=2 or ... SPID=n）获得该商品促销活动对应的结果。
        /// </summary>
        /// <param name="spIDs">促销活动编号列表。</param>
        /// <returns>结果列表。</returns>
        public DataTable GetSalesPromotionResultsBySPIDs(string spIDs, int spType)
        {
            // spIDs is sent as a single string parameter; the caller builds the or-joined list and
            // the procedure decides how it is applied.
            return this.Db.ExecuteDataTable("CYVORIA_SalesPromotionResult_Select",
                    new SqlParameter("@Action", "BySalesPromotionIDs"),
                    new SqlParameter("@SPIDs", spIDs),
                    new SqlParameter("@SPType", spType)
                );
        }

        /// <summary>
        /// 根据促销活动编号列表（列表形式为：SPRID=1 or SPRID=2 or ... SPRID=n）获得该商品促销活动对应的结果。
        /// </summary>
        /// <param name="sprIDs">促销活动编号列表。</param>
        /// <returns>结果列表。</returns>
        public DataTable GetSalesPromotionResultsBySPRIDs(string sprIDs, int spType)
        {
            // Works like GetSalesPromotionResultsBySPIDs but takes result IDs in @SPRIDs under the
            // "BySalesPromotionResultIDs" action.
            return this.Db.ExecuteDataTable("CYVORIA_SalesPromotionResult_Select",
                    new SqlParameter("@Action", "BySalesPromotionResultIDs"),
                    new SqlParameter("@SPRIDs", sprIDs),
                    new SqlParameter("@SPType", spType)
                );
        }

        public DataRow GetSalesPromotionResult(int sprID)
        {
            // Returns one result row keyed by its own @ID, with no @Action.
            return this.Db.ExecuteDataRow("CYVORIA_SalesPromotionResult_Select", new SqlParameter("@ID", sprID));
        }

        /// <summary>
        /// 获得自定义实惠。
        /// </summary>
        /// <param name="spid">促销编号。</param>
        /// <param name="promotionResult">结果编号。</param>
        /// <returns>操作结果。</returns>
        public DataRow GetSalesPromotionResult(int spid, int promotionResult)
        {
            // @Re carries the result code; together with @SPID it narrows the lookup to the result
            // row for that code within one promotion.
            return this.Db.ExecuteDataRow("CYVORIA_SalesPromotionResult_Select",
                    new SqlParameter("@Action", "BySpidAndRromotionResult"),
                    new SqlParameter("@SPID", spid),
                    new SqlParameter("@Re", promotionResult)
                );
        }

        /// <summary>
        /// 添加一个促销活动结果。
        /// </summary>
        /// <returns>返回添加结果。</returns>
        public bool SalesPromotionResultInsert(SalesPromotionResult spr)
        {
            string _storeProc = "CYVORIA_SalesPromotionResult_Insert";
            // @Re is filled from spr.Result; @ID at index 0 is the parameter switched to Output on
            // the next step.
            SqlParameter[] _prams = new SqlParameter[6]
			{
                new SqlParameter("@ID",spr.ID),
                new SqlParameter("@SPID",spr.SPID),
                new SqlParameter("@Re",spr.Result),
                new SqlParameter("@MinConsumeMoney",spr.MinConsumeMoney),
                new SqlParameter("@AppendGoodsMoney",spr.AppendGoodsMoney),
                new SqlParameter("@PresentMode",spr.PresentMode)
			};
            _prams[0].Direction = ParameterDirection.Output;

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        /// <summary>
        /// 更新促销活动结果。
        /// </summary>
        /// <returns>返回操作结果。</returns>
        public bool SalesPromotionResultUpdate(SalesPromotionResult spr)
        {
            string _storeProc = "CYVORIA_SalesPromotionResult_Update";
            // Here @ID stays an input and identifies the result row to change.
            SqlParameter[] _prams = new SqlParameter[6]
			{
				new SqlParameter("@ID",spr.ID),
                new SqlParameter("@SPID",spr.SPID),
                new SqlParameter("@Re",spr.Result),
                new SqlParameter("@MinConsumeMoney",spr.MinConsumeMoney),
                new SqlParameter("@AppendGoodsMoney",spr.AppendGoodsMoney),
                new SqlParameter("@PresentMode",spr.PresentMode)
			};

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        /// <summary>
        /// 删除一个促销活动结果。
        /// </summary>
        /// <returns>返回操作结果。</returns>
        public bool SalesPromotionResultDelete(int id)
        {
            // Deletes one promotion result by @ID.
            this.Db.ExecuteNonQuery("CYVORIA_SalesPromotionResult_Delete", new SqlParameter("@ID", id));
            return true;
        }

        #endregion

        #region SiteMessage

        public bool SiteMessageInsert(SiteMessage sm)
        {
            string _storeProc = "CYVORIA_SiteMessage_Insert";
            // @MessageID at index 0 is the parameter switched to Output below. @ParentID links a
            // message to the parent ID that GetSiteMessages filters on.
            SqlParameter[] _prams = new SqlParameter[11]
			{
                new SqlParameter("@MessageID",sm.ID),
                new SqlParameter("@ParentID",sm.ParentID),
                new SqlParameter("@SenderUserID",sm.SenderUserID),
                new SqlParameter("@RecipientUserID",sm.RecipientUserID),
                new SqlParameter("@Subject",sm.Subject),
                new SqlParameter("@Content",sm.Content),
                new SqlParameter("@JoinTime",sm.JoinTime),
                new SqlParameter("@IsSenderDelete",sm.IsSenderDelete),
                new SqlParameter("@IsRecipientDelete",sm.IsRecipientDelete),
                new SqlParameter("@IsRead",sm.IsRead),
                new SqlParameter("@IsReply",sm.IsReply)
			};
            _prams[0].Direction = ParameterDirection.Output;

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        public bool SiteMessageUpdate(SiteMessage sm)
        {
            string _storeProc = "CYVORIA_SiteMessage_Update";
            // Every parameter, including @MessageID, stays an input, so sm.ID must name an
            // existing message.
            SqlParameter[] _prams = new SqlParameter[11]
			{
				new SqlParameter("@MessageID",sm.ID),
                new SqlParameter("@ParentID",sm.ParentID),
                new SqlParameter("@SenderUserID",sm.SenderUserID),
                new SqlParameter("@RecipientUserID",sm.RecipientUserID),
                new SqlParameter("@Subject",sm.Subject),
                new SqlParameter("@Content",sm.Content),
                new SqlParameter("@JoinTime",sm.JoinTime),
                new SqlParameter("@IsSenderDelete",sm.IsSenderDelete),
                new SqlParameter("@IsRecipientDelete",sm.IsRecipientDelete),
                new SqlParameter("@IsRead",sm.IsRead),
                new SqlParameter("@IsReply",sm.IsReply)
			};

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        public bool SiteMessageDelete(int messageID)
        {
            // Deletes one message by @messageID.
            this.Db.ExecuteNonQuery("CYVORIA_SiteMessage_Delete", new SqlParameter("@messageID", messageID));

            return true;
        }

        public int GetUserNewMessage(int uID)
        {
            // Counts new messages for a recipient under the "GetUserNewMessage" action; a null
            // scalar becomes 0 through Convert.ToInt32.
            return Convert.ToInt32(this.Db.ExecuteScalar("CYVORIA_SiteMessage_Select",
                new SqlParameter("@Action", "GetUserNewMessage"),
                new SqlParameter("@RecipientUserID", uID)
                ));
        }

        public DataRow GetSiteMessage(int messageID)
        {
            // Without @Action, the select procedure is keyed by @MessageID alone and returns one
            // row.
            return this.Db.ExecuteDataRow("CYVORIA_SiteMessage_Select",
                new SqlParameter("@MessageID", messageID)
                );
        }

        public DataTable GetSiteMessages(int parentID)
        {
            // Returns the messages whose ParentID matches, under the "ByParentID" action.
            return this.Db.ExecuteDataTable("CYVORIA_SiteMessage_Select",
                new SqlParameter("@Action", "ByParentID"),
                new SqlParameter("@ParentID", parentID)
                );
        }

        public DataTable GetUserRecivedSiteMessage(int uID, bool isOnlyNew,bool isOnlyNoreply)
        {
            // Both filter flags go to the procedure unchanged as booleans, together with the
            // recipient ID; how they combine is decided there.
            return this.Db.ExecuteDataTable("CYVORIA_SiteMessage_Select",
                    new SqlParameter("@Action", "GetUserRecivedSiteMessage"),
                    new SqlParameter("@isOnlyNew", isOnlyNew),
                    new SqlParameter("@isOnlyNoreply",isOnlyNoreply),
                    new SqlParameter("@RecipientUserID", uID)
                );
        }

        public DataTable GetUserSendedSiteMessage(int uID)
        {
            // Messages sent by a user are keyed by @SenderUserID, not @RecipientUserID.
            return this.Db.ExecuteDataTable("CYVORIA_SiteMessage_Select",
                    new SqlParameter("@Action", "GetUserSendedSiteMessage"),
                    new SqlParameter("@SenderUserID", uID)
                );
        }

        #endregion

        #region 客服即时软件管理



        public bool CustomerServiceIMInsert(IM csIM)
        {
            string _storeProc = "CYVORIA_CustomerServiceIM_Insert";
            // @ID at index 0 becomes Output next, so the procedure can return the ID it assigns to
            // the new IM entry.
            SqlParameter[] _prams = new SqlParameter[7]
			{
                new SqlParameter("@ID",csIM.ID),
                new SqlParameter("@IMNumber",csIM.IMNumber),
                new SqlParameter("@IMName",csIM.IMName),
                new SqlParameter("@ImageTip",csIM.ImageTip),
                new SqlParameter("@IMType",csIM.IMType),
                new SqlParameter("@ShowMode",csIM.ShowMode),
                new SqlParameter("@IsShow",csIM.IsShow)
			};
            _prams[0].Direction = ParameterDirection.Output;

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        public bool CustomerServiceIMUpdate(IM csIM)
        {
            string _storeProc = "CYVORIA_CustomerServiceIM_Update";
            // All seven values stay inputs; csIM.ID names the entry to update.
            SqlParameter[] _prams = new SqlParameter[7]
			{
				new SqlParameter("@ID",csIM.ID),
                new SqlParameter("@IMNumber",csIM.IMNumber),
                new SqlParameter("@IMName",csIM.IMName),
                new SqlParameter("@ImageTip",csIM.ImageTip),
                new SqlParameter("@IMType",csIM.IMType),
                new SqlParameter("@ShowMode",csIM.ShowMode),
                new SqlParameter("@IsShow",csIM.IsShow)
			};

            this.Db.ExecuteNonQuery(_storeProc, CommandType.StoredProcedure, _prams);

            return true;
        }

        public bool CustomerServiceIMDelete(int id)
        {
            // Deletes one IM entry by @ID.
            this.Db.ExecuteNonQuery("CYVORIA_CustomerServiceIM_Delete", new SqlParameter("@ID", id));

            return true;
        }

        public DataRow GetCSIM(int id)
        {
            // Without @Action, the select procedure returns the single IM entry with this @ID.
            return this.Db.ExecuteDataRow("CYVORIA_CustomerServiceIM_Select", new SqlParameter("@ID", id));
        }

        public DataTable GetAllCSIM(bool isShow)
        {
            // isShow true sends "GetShowedIM" and false sends "GetAllIM", so one procedure serves
            // both lists.
            return this.Db.ExecuteDataTable("CYVORIA_CustomerServiceIM_Select",
                new SqlParameter("@Action", isShow ? "GetShowedIM" : "GetAllIM")
                );
        }

        #endregion

        /// <summary>
        /// Virtual, so a subclass can supply another accessor. The setter lets a caller swap it,
        /// and setting null makes the next read create a new one from ShopData.
        /// </summary>
        public virtual DbObject Db
        {
            get
            {
                if (this.db == null)
                {
                    this.db = Utils.GetDataAccess(DataSourcePath.ShopData);
                }
                return this.db;
            }
            set
            {
                this.db = value;
            }
        }

        /// <summary>
        /// Reports the haveError field, which starts false.
        /// </summary>
        public virtual bool HaveError
        {
            get { return this.haveError; }
        }
        /// <summary>
        /// Open and Close pass straight through to Db, so calling either one also creates the
        /// accessor if it does not exist yet.
        /// </summary>
        public virtual bool Open()
        {
            return this.Db.Open();
        }

        public virtual bool Close()
        {
            return this.Db.Close();
        }


    }
}
