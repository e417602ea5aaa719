/*
 * Maps control, mail, survey, email-format, goods-provider and template records to SQL Server
 * calls through the shared Db helper. Each method builds a command, either an inline SQL string or
 * a stored procedure name with SqlParameters, passes it to Db, and returns a DataRow, a DataTable,
 * a scalar or a bool. Inline SQL is first written to the shared sql field, and GetMailQueues also
 * writes the shared dataTable field, so each call on an instance overwrites what the previous call
 * left there. Several procedures take an @Action parameter that selects one of several queries
 * inside the same procedure. The bool results follow three rules: exactly one affected row, more
 * than zero affected rows, or a fixed true once the Db call returns.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using TalleLor.Components.Business;

using TalleLor.Components.Business.Control;

using Attribute = TalleLor.Components.Business.Control.Attribute;

namespace TalleLor.Components.DBProvider
{
    public partial class SQLServerDAL : IDataProvider
    {
        /// <summary>
        /// Replaces null with an empty string so that every parameter built through it carries a
        /// value, and passes any other value through unchanged. A null Name is therefore stored as
        /// '' rather than NULL. Boxed value types such as an int ID are never null, so they are
        /// never replaced.
        /// </summary>
        private static object AsSqlValue(object value)
        {
            return value ?? string.Empty;
        }

        #region "用户控件管理模块"
        /// <summary>
        /// 修改用户控件
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        public bool UserControlUpdate(UserControl uc)
        {
            bool tag = false;
            // Only the ID is concatenated into the WHERE text, while the six columns travel as
            // parameters. All six columns are overwritten, so any field the caller leaves null is
            // stored as an empty string and does not keep its old value.
            sql = "Update CYVORIA_UserControl Set Name = @Name,PageCommand = @PageCommand,Explan = @Explan,Reference = @Reference,Instance = @Instance,Backup = @Backup Where ID = " + uc.ID + "";
            SqlParameter[] paras = {
                                       new SqlParameter("@Name",AsSqlValue(uc.Name)),
                                       new SqlParameter("@PageCommand",AsSqlValue(uc.PageCommand)),
                                       new SqlParameter("@Explan",AsSqlValue(uc.Explan)),
                                       new SqlParameter("@Reference",AsSqlValue(uc.Reference)),
                                       new SqlParameter("@Instance",AsSqlValue(uc.Instance)),
                                       new SqlParameter("@Backup",AsSqlValue(uc.Backup))
                                   };
            // The count returned by Db is tested against exactly 1. A missing ID (zero rows) and a
            // match on several rows both return false, even though in the second case the rows
            // have already been changed.
            int recordAffect = this.Db.ExecuteNonQuery(sql, CommandType.Text, paras);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 删除用户控件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UserControlDelete(int id)
        {
            bool tag = false;
            // This uses the same exactly-one-row rule as the update. This overload of
            // ExecuteNonQuery takes only the SQL text, because there are no parameters.
            sql = "delete From CYVORIA_UserControl Where ID = " + id + "";

            int recordAffect = this.Db.ExecuteNonQuery(sql);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 获得控件的属性
        /// </summary>
        /// <param name="attributeID">属性ID</param>
        /// <returns></returns>
        public DataRow GetUserControlAttribute(int attributeID)
        {
            // Looks up a single attribute by its own ID, not by the ID of the control that owns
            // it.
            sql = "select * from CYVORIA_Attribute where ID = " + attributeID;
            return this.Db.ExecuteDataRow(sql);
        }

        /// <summary>
        /// 用户控件属性列表
        /// </summary>
        /// <param name="userControlID">用户控件ID</param>
        /// <returns></returns>
        public DataTable GetUserControlAttributes(int userControlID)
        {
            // Returns every attribute whose UserControlID matches. The parameterless overload
            // below drops the filter and returns the rows of all controls.
            sql = "select * from CYVORIA_Attribute Where UserControlID = " + userControlID;
            return this.Db.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 用户控件属性列表 
        /// </summary>
        /// <returns></returns>
        public DataTable GetUserControlAttributes() 
        {
            // Has no WHERE clause, so the whole CYVORIA_Attribute table is returned.
            sql = "select * from CYVORIA_Attribute "  ;
            return this.Db.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 添加用户控件的属性
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        public bool UserControlAttributeInsert(Attribute uc)
        {
            bool tag = false;
            // The column list leaves out ID, so uc.ID is neither written nor read back. After the
            // insert the caller's object still holds whatever ID it had before.
            sql = "insert into CYVORIA_Attribute(UserControlID,Type,Name,Explan,Backup) values (@UserControlID,@Type,@Name,@Explan,@Backup)";
            SqlParameter[] paras = {
                                       new SqlParameter("@UserControlID",AsSqlValue(uc.UserControlID)),
                                       new SqlParameter("@Type",AsSqlValue(uc.Type)),
                                       new SqlParameter("@Name",AsSqlValue(uc.Name)),
                                       new SqlParameter("@Explan",AsSqlValue(uc.Explan)),
                                       new SqlParameter("@Backup",AsSqlValue(uc.Backup))
                                   };
            int recordAffect = this.Db.ExecuteNonQuery(sql, CommandType.Text, paras);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 修改用户控件的属性
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        public bool UserControlAttributeUpdate(Attribute uc)
        {
            bool tag = false;
            // Unlike UserControlUpdate, the ID here is a parameter. UserControlID is overwritten
            // together with the other columns, so passing a different value moves the attribute to
            // another user control.
            sql = "Update CYVORIA_Attribute Set UserControlID = @UserControlID,Type = @Type,Name = @Name,Explan = @Explan,Backup = @Backup Where ID = @ID";
            SqlParameter[] paras = {
                                       new SqlParameter("@UserControlID",AsSqlValue(uc.UserControlID)),
                                       new SqlParameter("@Type",AsSqlValue(uc.Type)),
                                       new SqlParameter("@Name",AsSqlValue(uc.Name)),
                                       new SqlParameter("@Explan",AsSqlValue(uc.Explan)),
                                       new SqlParameter("@Backup",AsSqlValue(uc.Backup)),
                                       new SqlParameter("@ID",AsSqlValue(uc.ID))
                                   };
            int recordAffect = this.Db.ExecuteNonQuery(sql, CommandType.Text, paras);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 删除用户控件的属性
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UserControlAttributeDelete(int id)
        {
            bool tag = false;
            // A delete counts as successful only when exactly one attribute row is removed.
            sql = "delete From CYVORIA_Attribute Where ID = " + id + "";
            int recordAffect = this.Db.ExecuteNonQuery(sql);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }  

        /// <summary>
        /// 获得用户控件的其中一个控件
        /// </summary>
        /// <param name="controlID"></param>
        /// <returns></returns>
        public DataRow GetControlOfUserControl(int controlID)
        {
            // Reads one row of CYVORIA_Control by its own ID.
            sql = "select * from CYVORIA_Control where ID = " + controlID;
            return this.Db.ExecuteDataRow(sql);
        }

        /// <summary>
        /// 获得用户控件的控件列表
        /// </summary>
        /// <param name="userControlID"></param>
        /// <returns></returns>
        public DataTable GetControlsOfUserControl(int userControlID)
        {
            // Filters controls by their owning user control. The overload below returns the whole
            // table.
            sql = "select * from CYVORIA_Control Where UserControlID = " + userControlID;
            return this.Db.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 获得用户控件的控件列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetControlsOfUserControl()
        {
            sql = "select * from CYVORIA_Control ";
            return this.Db.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 添加用户控件的其中一个控件信息
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        public bool ControlOfUserControlInsert(BasicControl uc)
        {
            bool tag = false;
            // Mirrors UserControlAttributeInsert against CYVORIA_Control, with the same five
            // columns and the same exactly-one-row result. uc.ID is not used.
            sql = "insert into CYVORIA_Control(UserControlID,Type,Name,Explan,Backup) values (@UserControlID,@Type,@Name,@Explan,@Backup)";
            SqlParameter[] paras = {
                                       new SqlParameter("@UserControlID",AsSqlValue(uc.UserControlID)),
                                       new SqlParameter("@Type",AsSqlValue(uc.Type)),
                                       new SqlParameter("@Name",AsSqlValue(uc.Name)),
                                       new SqlParameter("@Explan",AsSqlValue(uc.Explan)),
                                       new SqlParameter("@Backup",AsSqlValue(uc.Backup))
                                   };
            int recordAffect = this.Db.ExecuteNonQuery(sql, CommandType.Text, paras);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 修改用户控件的其中一个控件信息
        /// </summary>
        /// <param name="uc"></param>
        /// <returns></returns>
        public bool ControlOfUserControlUpdate(BasicControl uc)
        {
            bool tag = false;
            // ID is a parameter here, and the owning UserControlID can be changed by this call
            // like any other column.
            sql = "Update CYVORIA_Control Set UserControlID = @UserControlID,Type = @Type,Name = @Name,Explan = @Explan,Backup = @Backup Where ID = @ID";
            SqlParameter[] paras = {
                                       new SqlParameter("@UserControlID",AsSqlValue(uc.UserControlID)),
                                       new SqlParameter("@Type",AsSqlValue(uc.Type)),
                                       new SqlParameter("@Name",AsSqlValue(uc.Name)),
                                       new SqlParameter("@Explan",AsSqlValue(uc.Explan)),
                                       new SqlParameter("@Backup",AsSqlValue(uc.Backup)),
                                       new SqlParameter("@ID",AsSqlValue(uc.ID))
                                   };
            int recordAffect = this.Db.ExecuteNonQuery(sql, CommandType.Text, paras);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }

        /// <summary>
        /// 删除用户控件的其中一个控件信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ControlOfUserControlDelete(int id)
        {
            bool tag = false;
            // The control row is removed by ID alone, and true is returned only for exactly one
            // deleted row.
            sql = "delete From CYVORIA_Control Where ID = " + id + "";
            int recordAffect = this.Db.ExecuteNonQuery(sql);
            if (recordAffect == 1)
            {
                tag = true;
            }
            return tag;
        }  
        #endregion

        #region "邮件模版设置块"
        public bool MailTemplateInsert(MailTemplate mt)
        {
            return true;
        }

        public bool MailTemplateUpdate(MailTemplate mt)
        {
            return true;
        }

        public bool MailTemplateDelete(int id)
        {
            return true;
        }

        public DataTable GetMailTemplates()
        {
            // Reads every mail template row with no filter or ordering.
            this.sql = "Select * From CYVORIA_MailTemplate";
            return this.Db.ExecuteDataTable(this.sql);
        }
        #endregion

        #region "邮件队列操作"
        public DataRow GetMailQueue(int mailQueueID)
        {
            // Sends only @MailID, so the procedure receives the queue ID and nothing else.
            SqlParameter[] paras = {
                                       new SqlParameter("@MailID",mailQueueID)
                                   };

            return this.Db.ExecuteDataRow("CYVORIA_MailQueue_Select", paras);
        }
        
        public bool MailQueueInsert(MailQueue mq)
        {
            string procName = "CYVORIA_MailQueue_Insert";
            // @MailID must stay first in this array, because the line after the array marks
            // paras[0] as the output parameter. Reordering the array would put the output
            // direction on the wrong value.
            SqlParameter[] paras = {
                                       new SqlParameter("@MailID",mq.ID),
                                       new SqlParameter("@Body",mq.Body),
                                       new SqlParameter("@FromAddress",mq.FromAddress),
                                       new SqlParameter("@FromName",mq.FromName),
                                       new SqlParameter("@ToAddress",mq.ToAddress),
                                       new SqlParameter("@ToName",mq.ToName),
                                       new SqlParameter("@Subject",mq.Subject),
                                       new SqlParameter("@BodyFormat",mq.BodyFormat),
                                       new SqlParameter("@JoinTime",mq.JoinTime),
                                       new SqlParameter("@LastSendTime",mq.LastSendTime),
                                       new SqlParameter("@SendCount",mq.SendCount),
                                       new SqlParameter("@IsSuccess",mq.IsSuccess)
                                   };
            // The procedure writes its ID into paras[0].Value. Nothing copies that value back into
            // mq.ID, so the caller cannot see the new ID through this method.
            paras[0].Direction = ParameterDirection.Output;

            // The affected-row count is ignored, so the method returns true whenever this call
            // completes without throwing.
            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);

            return true;
        }

        public bool MailQueueUpdate(MailQueue mq)
        {
            string procName = "CYVORIA_MailQueue_Update";
            // Sends the same twelve values as the insert, all as input. mq.ID selects the row, and
            // every other field is overwritten.
            SqlParameter[] paras = {
                                       new SqlParameter("@MailID",mq.ID),
                                       new SqlParameter("@Body",mq.Body),
                                       new SqlParameter("@FromAddress",mq.FromAddress),
                                       new SqlParameter("@FromName",mq.FromName),
                                       new SqlParameter("@ToAddress",mq.ToAddress),
                                       new SqlParameter("@ToName",mq.ToName),
                                       new SqlParameter("@Subject",mq.Subject),
                                       new SqlParameter("@BodyFormat",mq.BodyFormat),
                                       new SqlParameter("@JoinTime",mq.JoinTime),
                                       new SqlParameter("@LastSendTime",mq.LastSendTime),
                                       new SqlParameter("@SendCount",mq.SendCount),
                                       new SqlParameter("@IsSuccess",mq.IsSuccess)
                                   };
            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);
            
            return true;
        }

        public bool MailQueueDelete(int mailQueueID)
        {
            SqlParameter[] paras = {
                                       new SqlParameter("@MailID",mailQueueID)
                                   };

            // The result from Db is discarded, and true is returned whenever no exception escapes.
            this.Db.ExecuteNonQuery("CYVORIA_MailQueue_Delete", paras);
            return true;
        }


        public DataTable GetMailQueues(int topNumber)
        {
            // topNumber is an int, so only its digits reach the TOP clause. For example, 20 gives
            // "select top 20 * ... where IsSuccess = 0 order by LastSendTime asc", which returns
            // up to 20 unsent mails starting with the one whose last send time is oldest. A value
            // of 0 returns an empty table.
            this.sql = "select top " + topNumber.ToString() + " * from CYVORIA_MailQueue where IsSuccess = 0 order by LastSendTime asc";
            // The table is also kept in the shared dataTable field, which a later call on the same
            // instance can overwrite.
            this.dataTable = this.Db.ExecuteDataTable(this.sql);
            return this.dataTable;
        }
        #endregion

        #region "调查块操作"
        public DataTable GetResearch()
        {
            // CYVORIA_Research_Select serves several queries, and @Action selects which one runs.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetAllResearch") };
            return this.Db.ExecuteDataTable("CYVORIA_Research_Select", paras);
        }

        public DataRow GetResearch(int _id)
        {
            // Only @ID is sent. Which row comes back depends on how CYVORIA_Research_Select handles a
            // call without @Action.
            SqlParameter[] paras = { new SqlParameter("@ID", _id) };
            return this.Db.ExecuteDataRow("CYVORIA_Research_Select", paras);
        }

        public int GetResearchItemCount(int _ID)
        {
            // The GetResearchItemCount action is combined with the research ID, and the procedure
            // returns a single value rather than rows.
            SqlParameter[] paras = {
                                        new SqlParameter("@Action","GetResearchItemCount"),
                                        new SqlParameter("@ID",_ID),
                                   };

            // Convert.ToInt32 turns a null scalar into 0, so a research with no result row reads
            // as zero items.
            return Convert.ToInt32(this.Db.ExecuteScalar("CYVORIA_Research_Select", paras));
        }
        

        /// <summary>
        /// ids is a comma-separated list of item IDs. A null ids throws before any work is done,
        /// because ToString is called on it.
        /// </summary>
        public bool ResearchUpdateForInc(string ids)
        {
            StringBuilder idList = new StringBuilder();
            // Each piece is trimmed and parsed, and pieces that are not integers are dropped. For
            // example, "3, x ,7" yields "3,7", with commas added only between accepted numbers.
            foreach (string part in ids.ToString().Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    if (idList.Length > 0)
                    {
                        idList.Append(",");
                    }
                    idList.Append(id);
                }
            }
            // When nothing parses, for example "" or "a,b", the method returns false without
            // sending anything to the database.
            if (idList.Length == 0)
            {
                return false;
            }

            // The IN list holds only the parsed integers. A repeated ID such as "3,3" still adds 1
            // only once to row 3, because IN matches each row a single time.
            this.sql = "Update CYVORIA_ResearchItem Set ChooseCount = ChooseCount + 1 where ID In ("+idList.ToString()+")";

            int recordAffect = this.Db.ExecuteNonQuery(this.sql);
            // Any positive count counts as success, so a list in which only some IDs exist still
            // returns true.
            if (recordAffect > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ResearchUpdateForIncBySelf(int _id)
        {
            // Adds one to the research's own BrowseCount. The result is true when at least one row
            // matched the ID.
            this.sql = "Update CYVORIA_Research Set BrowseCount =BrowseCount + 1 where ID =" + _id.ToString();

            int recordAffect = this.Db.ExecuteNonQuery(this.sql);
            if (recordAffect > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        public DataTable GetResearchItemByIsShow(int _id)
        {
            // The ByResearchIDAndShowed action filters the items of one research. Which flag
            // counts as shown is decided inside the procedure.
            SqlParameter[] paras = { new SqlParameter("@Action", "ByResearchIDAndShowed"),new SqlParameter("@ResearchID",_id) };
            return this.Db.ExecuteDataTable("CYVORIA_ResearchItem_Select", paras);
        }

        public DataTable GetResearchItemByResearchID(int _id)
        {
            // Same procedure and ID as the shown-only variant, with the ByResearchID action
            // instead.
            SqlParameter[] paras = { new SqlParameter("@Action","ByResearchID"), new SqlParameter("@ResearchID", _id) };
            return this.Db.ExecuteDataTable("CYVORIA_ResearchItem_Select", paras);
        }

        /// <summary>
        /// 获得所有的调查项
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllResearchItem()
        {
            // Items are fetched through CYVORIA_Research_Select with GetAllItems, not through the
            // item procedure used by the other item queries.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetAllItems") };
            return this.Db.ExecuteDataTable("CYVORIA_Research_Select", paras);
        }

        public bool ResearchInsert(Research rs)
        {
            string procName = "CYVORIA_Research_Insert";
            // @ID must stay at index 0, because it is marked as output below.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",rs.ID),
                                       new SqlParameter("@Name",rs.Name),
                                       new SqlParameter("@Content",rs.Content),
                                       new SqlParameter("@Type",rs.Type),
                                       new SqlParameter("@IsShow",rs.IsShow),
                                       new SqlParameter("@JoinDate",rs.JoinDate),
                                       new SqlParameter("@BrowseCount",rs.BrowseCount)
                                   };
            // The ID written by the procedure remains in paras[0].Value and is not copied back to
            // rs.ID.
            paras[0].Direction = ParameterDirection.Output;

            // The row count is not checked, so true means only that the call returned.
            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);
            return true;
        }

        public bool ResearchUpdate(Research rs)
        {
            string procName = "CYVORIA_Research_Update";
            // All seven fields are sent as input, and rs.ID picks the row to change.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",rs.ID),
                                       new SqlParameter("@Name",rs.Name),
                                       new SqlParameter("@Content",rs.Content),
                                       new SqlParameter("@Type",rs.Type),
                                       new SqlParameter("@IsShow",rs.IsShow),
                                       new SqlParameter("@JoinDate",rs.JoinDate),
                                       new SqlParameter("@BrowseCount",rs.BrowseCount)
                                   };
            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);

            return true;
        }

        public bool ResearchUpdateForIsShow(Research rs)
        {
            // This reuses the full update procedure but sends only @Action, @ID and @IsShow.
            // UpdateIsShow tells the procedure to change just the visibility flag.
            SqlParameter[] paras = {
                                       new SqlParameter("@Action","UpdateIsShow"),
                                       new SqlParameter("@ID",rs.ID),
                                       new SqlParameter("@IsShow",rs.IsShow)
                                   };

            this.Db.ExecuteNonQuery("CYVORIA_Research_Update", paras);

            return true;
        }

        public bool ResearchDelete(int _id)
        {
            // Only the research ID is sent. Whether its items are removed too depends on
            // CYVORIA_Research_Delete.
            SqlParameter[] paras = { new SqlParameter("@ID", _id) };
            this.Db.ExecuteNonQuery("CYVORIA_Research_Delete", paras);
            return true;
        }

        public DataRow GetCurrentResearch()
        {
            SqlParameter[] paras = { new SqlParameter("@Action", "GetCurrentResearch") };
            // The GetCurrentResearch action takes no ID, so the procedure alone decides which
            // research is current.
            return this.Db.ExecuteDataRow("CYVORIA_Research_Select", paras);
        }

        public DataTable GetResearchItem()
        {
            // Delegates to GetAllResearchItem, so both methods always return the same table.
            return GetAllResearchItem();
        }

        public DataRow GetResearchItem(int _id)
        {
            // Sends only @ID to the item procedure, with no @Action.
            SqlParameter[] paras = { new SqlParameter("@ID", _id) };
            return this.Db.ExecuteDataRow("CYVORIA_ResearchItem_Select", paras);
        }

        /// <summary>
        /// 插入调查项
        /// </summary>
        /// <param name="ri"></param>
        /// <returns></returns>
        public bool ResearchItemInsert(ResearchItem ri)
        {
            string procName = "CYVORIA_ResearchItem_Insert";
            // The procedure parameter @IsSelected is filled from the IsSelect property. @ID is
            // first, so it can be marked as output below.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",ri.ID),
                                       new SqlParameter("@ResearchID",ri.ResearchID),
                                       new SqlParameter("@Order",ri.Order),
                                       new SqlParameter("@Content",ri.Content),
                                       new SqlParameter("@IsSelected",ri.IsSelect),
                                       new SqlParameter("@IsShow",ri.IsShow),
                                       new SqlParameter("@ChooseCount",ri.ChooseCount)
                                   };
            // As with the other inserts, the ID from the procedure stays in paras[0] and is not
            // copied to ri.ID.
            paras[0].Direction = ParameterDirection.Output;

            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);
            return true;
        }

        public bool ResearchItemUpdate(ResearchItem ri)
        {
            string procName = "CYVORIA_ResearchItem_Update";
            // All seven item fields are sent as input. ri.ID identifies the row, and ChooseCount
            // is overwritten with the caller's value.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",ri.ID),
                                       new SqlParameter("@ResearchID",ri.ResearchID),
                                       new SqlParameter("@Order",ri.Order),
                                       new SqlParameter("@Content",ri.Content),
                                       new SqlParameter("@IsSelected",ri.IsSelect),
                                       new SqlParameter("@IsShow",ri.IsShow),
                                       new SqlParameter("@ChooseCount",ri.ChooseCount)
                                   };

            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);

            return true;
        }

        public bool ResearchItemDelete(int _id)
        {
            // Removes one item by ID, and true is returned whenever the call returns.
            SqlParameter[] paras = { new SqlParameter("@ID", _id) };
            this.Db.ExecuteNonQuery("CYVORIA_ResearchItem_Delete", paras);
            return true;
        }

        public bool SwitchResearchItem(ResearchItem ri,string state)
        {
            string procName = "CYVORIA_ResearchItem_Update";
            // The Switch action receives the item ID, its Order, its ResearchID and the caller's
            // state string unchanged. The procedure uses these to reposition or toggle the item.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",ri.ID),
                                       new SqlParameter("@State",state),
                                       new SqlParameter("@Order",ri.Order),
                                       new SqlParameter("@Action","Switch"),
                                       new SqlParameter("@ResearchID",ri.ResearchID)
                                   };

            // Runs through ExecuteScalar, but the returned value is discarded and true is
            // returned.
            this.Db.ExecuteScalar(procName, CommandType.StoredProcedure, paras);

            return true;
        }
        #endregion

        #region "邮件格式操作"
        public DataTable GetAllEmailTypes()
        {
            // Lists every email format using the GetAllEmailFormat action.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetAllEmailFormat") };
            return this.Db.ExecuteDataTable("CYVORIA_EmailFormat_Select", paras);
        }

        public DataRow GetEmailType(int _id)
        {
            // A lookup by numeric ID sends only @ID. The string overload below selects the
            // ByEmailType action instead.
            SqlParameter[] paras = { new SqlParameter("@ID", _id) };
            return this.Db.ExecuteDataRow("CYVORIA_EmailFormat_Select", paras);
        }

        public DataRow GetEmailType(string _emailType)
        {
            // Finds the format by its EmailType text instead of by ID.
            SqlParameter[] paras = { new SqlParameter("@Action", "ByEmailType"), new SqlParameter("@EmailType", _emailType) };
            return this.Db.ExecuteDataRow("CYVORIA_EmailFormat_Select", paras);
        }

        public bool EmailFormatUpdate(EmailFormat ef)
        {
            string procName = "CYVORIA_EmailFormat_Update";
            // The procedure's @ExplainInfo is filled from ef.Explain. No @Action is sent, so all
            // six fields are updated for the given ID.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",ef.ID),
                                       new SqlParameter("@EmailType",ef.EmailType),
                                       new SqlParameter("@EmailTitle",ef.EmailTitle),
                                       new SqlParameter("@EmailTemplate",ef.EmailTemplate),
                                       new SqlParameter("@ExplainInfo",ef.Explain),
                                       new SqlParameter("@IsSend",ef.IsSend)
                                   };

            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);

            return true;
        }
        #endregion


        #region "商品供应商管理"
        /// <summary>
        /// 获得商品供应商
        /// </summary>
        /// <returns></returns>
        public DataTable GetGoodsProvider()
        {
            // Returns every provider using the GetAllProvider action.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetAllProvider") };
            return this.Db.ExecuteDataTable("CYVORIA_GoodsProvider_Select", paras);
        }

        /// <summary>
        /// 获得商品供应商
        /// </summary>
        /// <param name="goodsProviderID"></param>
        /// <returns></returns>
        public DataRow GetGoodsProvider(int goodsProviderID)
        {
            // Sends only @ID, with no @Action, to fetch one provider.
            SqlParameter[] paras = { new SqlParameter("@ID",goodsProviderID) };
            return this.Db.ExecuteDataRow("CYVORIA_GoodsProvider_Select", paras);
        }

        /// <summary>
        /// 插入商品供应商
        /// </summary>
        /// <param name="gp"></param>
        /// <returns></returns>
        public bool GoodsProviderInsert(GoodsProvider gp)
        {
            string procName = "CYVORIA_GoodsProvider_Insert";
            // The values sent come from the Enc-suffixed properties rather than the plain ones,
            // with gp.IsEncrypt passed alongside. @ID is first so that it can become the output
            // parameter.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",gp.ID),
                                       new SqlParameter("@RealName",gp.RealNameEnc),
                                       new SqlParameter("@Tel",gp.TelEnc),
                                       new SqlParameter("@Address",gp.AddressEnc),
                                       new SqlParameter("@QQ",gp.QQEnc),
                                       new SqlParameter("@MSN",gp.MSNEnc),
                                       new SqlParameter("@EMail",gp.EMailEnc),
                                       new SqlParameter("@HomePage",gp.HomePageEnc),
                                       new SqlParameter("@Backup",gp.BackupEnc),
                                       new SqlParameter("@IsEncrypt",gp.IsEncrypt)
                                   };

            // The new ID stays in paras[0].Value and is not copied to gp.ID. The row count is
            // ignored, so the method returns true.
            paras[0].Direction = ParameterDirection.Output;
            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);
            return true;
        }

        /// <summary>
        /// 更新商品供应商
        /// </summary>
        /// <param name="gp"></param>
        /// <returns></returns>
        public bool GoodsProviderUpdate(GoodsProvider gp)
        {
            string procName = "CYVORIA_GoodsProvider_Update";
            // Sends the same Enc-suffixed values and IsEncrypt flag as the insert, all as input,
            // with gp.ID selecting the row.
            SqlParameter[] paras = {
                                       new SqlParameter("@ID",gp.ID),
                                       new SqlParameter("@RealName",gp.RealNameEnc),
                                       new SqlParameter("@Tel",gp.TelEnc),
                                       new SqlParameter("@Address",gp.AddressEnc),
                                       new SqlParameter("@QQ",gp.QQEnc),
                                       new SqlParameter("@MSN",gp.MSNEnc),
                                       new SqlParameter("@EMail",gp.EMailEnc),
                                       new SqlParameter("@HomePage",gp.HomePageEnc),
                                       new SqlParameter("@Backup",gp.BackupEnc),
                                       new SqlParameter("@IsEncrypt",gp.IsEncrypt)
                                   };
            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);
            return true;
        }

        /// <summary>
        /// 删除商品供应商
        /// </summary>
        /// <param name="goodsProviderID"></param>
        /// <returns></returns>
        public bool GoodsProviderDelete(int goodsProviderID)
        {
            // Deletes by provider ID and returns true whenever the call returns.
            SqlParameter[] paras = { new SqlParameter("@ID", goodsProviderID) };
            this.Db.ExecuteNonQuery("CYVORIA_GoodsProvider_Delete", paras);
            return true;
        }

        #region "加密处理相关"
        /// <summary>
        /// 获得未进行加密的记录数
        /// </summary>
        /// <returns></returns>
        public int GoodsProviderGetEncryptCount()
        {
            // Returns the single value from the GetEncryptCount action as an int, and a null
            // scalar becomes 0.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetEncryptCount") };
            return Convert.ToInt32(this.Db.ExecuteScalar("CYVORIA_GoodsProvider_Select", paras));
        }
        /// <summary>
        /// 获得未进行加密的记录
        /// </summary>
        /// <returns></returns>
        public DataTable GoodsProviderGetEncrypt()
        {
            // Returns the rows selected by the GetEncryptedProvider action of the same procedure.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetEncryptedProvider") };
            return this.Db.ExecuteDataTable("CYVORIA_GoodsProvider_Select", paras);
        }
        #endregion
        #endregion

        #region "模板管理相关操作"
        public DataRow GetTemplateClassByID(int templateClassID)
        {
            // The lookup by ID sends only @TemplateID. The other template queries choose their
            // query through @Action.
            SqlParameter[] paras = { new SqlParameter("@TemplateID",templateClassID) };
            return this.Db.ExecuteDataRow("CYVORIA_TemplateClass_Select", paras);
        }

        public DataRow GetTemplateClassByName(string _name)
        {
            // Finds a template class by the name passed as @TemplateName.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetTemplateClassByName"), new SqlParameter("@TemplateName",_name) };
            return this.Db.ExecuteDataRow("CYVORIA_TemplateClass_Select", paras);
        }

        public DataTable GetTemplateClassByUse()
        {
            // Returns the classes chosen by the GetTemplateClassByUsed action. Which ones count as
            // in use is decided inside the procedure.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetTemplateClassByUsed") };
            return this.Db.ExecuteDataTable("CYVORIA_TemplateClass_Select", paras);
        }

        public DataTable GetAllTemplateClass()
        {
            // Lists every template class using the GetAllTemplateClass action.
            SqlParameter[] paras = { new SqlParameter("@Action", "GetAllTemplateClass") };
            return this.Db.ExecuteDataTable("CYVORIA_TemplateClass_Select", paras);
        }

        public bool TemplateClassUpdate(TemplateClass tc)
        {
            string procName = "CYVORIA_TemplateClass_Update";
            // Every update overwrites all ten procedure parameters, with @TemplateSign always sent
            // as an empty string. tc.ID selects the row.
            SqlParameter[] paras = {
                                       new SqlParameter("@TemplateID",tc.ID),        //模板ID
                                       new SqlParameter("@TemplateName",tc.Name),    //模板名称
                                       new SqlParameter("@TemplateSign",""),                 //模板标识 已经不使用
                                       new SqlParameter("@TemplateState",tc.State), //模板状态
                                       new SqlParameter("@TemplatePath",tc.Path),    //模板路径
                                       new SqlParameter("@JoinDate",tc.JoinDate),    //注册时间
                                       new SqlParameter("@TemplateAlias",tc.Alias),  //模板别名       记录模板的相对路径
                                       new SqlParameter("@TemplateOrder",tc.Order),  //模板顺序
                                       new SqlParameter("@TemplateLanguage",tc.Language), //模板支持的语言
                                       new SqlParameter("@TemplateAuthor",tc.Author)  //模板作者
                                   };
            // No row count is read, so true is returned whenever the procedure call completes.
            this.Db.ExecuteNonQuery(procName, CommandType.StoredProcedure, paras);

            return true;
        }

        #endregion
    }
}
