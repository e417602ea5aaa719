/*
 * Implements the Access-database side of several data operations over OLE DB: a mail send queue,
 * surveys and their options, email format templates, goods providers, template classes, and gift
 * certificates with per-user grants. Each method writes its SQL into the shared sql field, runs it
 * through AccHelper, and returns a DataTable, DataRow, scalar or bool. Some methods also leave
 * their result in the shared dataTable or dataRow fields, which each later call overwrites.
 * Whole-object writes pass values as OleDbParameter arrays, while lookups splice integer ids into
 * the SQL text. Reordering methods swap Order values between neighbouring rows with two separate
 * updates.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using TalleLor.Components.Business;

namespace TalleLor.Components.DBProvider
{
	public partial class AccessDAL : IDataProvider
	{
		#region 邮件队列
		/// <summary>
		/// 队列添加
		/// </summary>
		public bool MailQueueInsert(MailQueue mq)
		{
			// OLE DB binds parameters by position, not by name, so the order of this array must
			// match the order of the placeholders in the VALUES list below.
			OleDbParameter[] parm = new OleDbParameter[11];
			parm[0] = new OleDbParameter("@Body", mq.Body);
			parm[1] = new OleDbParameter("@FromAddress", mq.FromAddress);
			parm[2] = new OleDbParameter("@FromName",mq.FromName);
			parm[3] = new OleDbParameter("@ToAddress",mq.ToAddress);
			parm[4] = new OleDbParameter("@ToName",mq.ToName);
			parm[5] = new OleDbParameter("@Subject",mq.Subject);
			parm[6] = new OleDbParameter("@BodyFormat",mq.GetBodyFormatStr());
			// Both times are stored as their default string form rather than as typed dates, so
			// the column receives whatever format the current culture produces.
			parm[7] = new OleDbParameter("@JoinTime",mq.JoinTime.ToString());
			parm[8] = new OleDbParameter("@LastSendTime",mq.LastSendTime.ToString());
			parm[9] = new OleDbParameter("@SendCount",mq.SendCount);
			parm[10] = new OleDbParameter("@IsSuccess",mq.IsSuccess);
			sql = "Insert Into CYVORIA_MailQueue([Body],[FromAddress],[FromName],[ToAddress],[ToName],[Subject],[BodyFormat],[JoinTime],[LastSendTime],[SendCount],[IsSuccess]) values(@Body,@FromAddress,@FromName,@ToAddress,@ToName,@Subject,@BodyFormat,@JoinTime,@LastSendTime,@SendCount,@IsSuccess)";
			AccHelper.ExecuteNonQuery(sql,parm);
			// Returns true even when the insert affects no row; only an exception from the helper
			// would signal failure.
			return true;
		}

		/// <summary>
		/// 队列更新
		/// </summary>
		public bool MailQueueUpdate(MailQueue mq)
		{
			// Same positional order as the insert, with MailID appended last because it is the
			// final placeholder, in the WHERE clause.
			OleDbParameter[] parm = new OleDbParameter[12];
			parm[0] = new OleDbParameter("@Body", mq.Body);
			parm[1] = new OleDbParameter("@FromAddress", mq.FromAddress);
			parm[2] = new OleDbParameter("@FromName",mq.FromName);
			parm[3] = new OleDbParameter("@ToAddress",mq.ToAddress);
			parm[4] = new OleDbParameter("@ToName",mq.ToName);
			parm[5] = new OleDbParameter("@Subject",mq.Subject);
			parm[6] = new OleDbParameter("@BodyFormat",mq.GetBodyFormatStr());
			parm[7] = new OleDbParameter("@JoinTime",mq.JoinTime.ToString());
			parm[8] = new OleDbParameter("@LastSendTime",mq.LastSendTime.ToString());
			parm[9] = new OleDbParameter("@SendCount",mq.SendCount);
			parm[10] = new OleDbParameter("@IsSuccess",mq.IsSuccess);
			parm[11] = new OleDbParameter("@MailID",mq.ID);
			// Every column is rewritten from mq, so a caller must pass a fully loaded object, not
			// just the changed fields.
			sql = "Update CYVORIA_MailQueue Set [Body] = @Body, [FromAddress] = @FromAddress, [FromName] = @FromName, [ToAddress] = @ToAddress, [ToName] = @ToName, [Subject] = @Subject, [BodyFormat] = @BodyFormat, [JoinTime] = @JoinTime, [LastSendTime] = @LastSendTime, [SendCount] = @SendCount, [IsSuccess] = @IsSuccess  Where [MailID] = @MailID ";
			AccHelper.ExecuteNonQuery(sql,parm);
			return true;
		}

		/// <summary>
		/// 队列删除
		/// </summary>
		public bool MailQueueDelete(int mailQueueID)
		{
			// The integer id is concatenated into the SQL text; because an int renders only as
			// digits, the statement shape cannot change.
			sql = "Delete From CYVORIA_MailQueue Where MailID=" + mailQueueID;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}

		/// <summary>
		/// 获得队列
		/// </summary>
		public DataTable GetMailQueues(int topNumber)
		{
			//可发信息
			sql = "select top " + topNumber + " * from CYVORIA_MailQueue where IsSuccess = false order by LastSendTime asc";
			// Only unsent rows come back, oldest LastSendTime first. A caller that stamps
			// LastSendTime after each attempt pushes that mail behind the others on the next
			// fetch.
			dataTable = AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}

		#endregion

		#region 调查列表
		/// <summary>
		///获取调查列表
		/// </summary>
		public DataTable GetResearch()
		{
			sql = "Select * From CYVORIA_Research";
			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		///指定调查信息
		/// </summary>
		public DataRow GetResearch(int _id)
		{
			// Returns a single row for the survey id; what comes back when no row matches depends
			// on AccHelper.ExecuteDataRow.
			sql = "Select * From CYVORIA_Research where ID =" + _id.ToString();
			return AccHelper.ExecuteDataRow(sql);
		}

		/// <summary>
		///获取调查子项数
		/// </summary>
		public int GetResearchItemCount(int _ID)
		{
			sql = "select count(*) from CYVORIA_ResearchItem where ResearchID=" + _ID.ToString();
			// The COUNT scalar is converted to int; a survey with no options yields 0.
			return Convert.ToInt32(AccHelper.ExecuteScalar(sql));
		}

		/// <summary>
		/// 当前调查选择数+1表示被选择
		/// </summary>
		public bool ResearchUpdateForInc(string ids)
		{
			// Accepts only a comma-separated list of integers with optional spaces, e.g. " 3, 7,12
			// ". Empty input or any other character is rejected before the list is placed inside
			// IN (...).
			if (!Regex.IsMatch(ids, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
			{
				// Invalid input returns false without touching the database.
				return false;
			}
			sql = "Update CYVORIA_ResearchItem Set ChooseCount = ChooseCount + 1 where ID In (" + ids.ToString() + ")";
			// The result is true when at least one listed option existed. For "3,7,999", where
			// only 3 and 7 exist, two rows update and the method returns true.
			int doCount = AccHelper.ExecuteNonQuery(sql);
			if(doCount > 0) 
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 当前调查浏览数+1
		/// </summary>
		public bool ResearchUpdateForIncBySelf(int _id)
		{
			// Adds one to the survey's view count; returns false when no survey has that id.
			sql = "Update CYVORIA_Research Set BrowseCount =BrowseCount + 1 where ID =" + _id.ToString();
			int doCount = AccHelper.ExecuteNonQuery(sql);
			if(doCount > 0) 
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	
		/// <summary>
		///根据_id 查询调查子列表
		/// </summary>
		public DataTable GetResearchItemByIsShow(int _id)
		{
			// Only options flagged IsShow are returned, sorted by Order with ID as the tiebreaker
			// for equal Order values.
			sql = "Select * From CYVORIA_ResearchItem where IsShow = true and ResearchID =" + _id.ToString() + " Order by [Order],ID";
			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		///根据_id 获取调查子列表
		/// </summary>
		public DataTable GetResearchItemByResearchID(int _id)
		{
			// Same sort as the visible-only query, but hidden options are included too.
			sql = "Select * From CYVORIA_ResearchItem where ResearchID =" + _id.ToString() + " Order by [Order],ID";
			return AccHelper.ExecuteDataTable(sql);
		}
		
		/// <summary>
		///获取所有调查子项
		/// </summary>
		public DataTable GetAllResearchItem()
		{
			// Options from all surveys are mixed together here, sorted only by Order.
			sql = "Select * From CYVORIA_ResearchItem Order by [Order]";
			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		///添加调查列表
		/// </summary>
		public bool ResearchInsert(Research rs)
		{
			// Values are bound by position, in the same order as the column list in the INSERT.
			OleDbParameter[] parm = new OleDbParameter[6];
			parm[0] = new OleDbParameter("@Name", rs.Name);
			parm[1] = new OleDbParameter("@Content", rs.Content);
			parm[2] = new OleDbParameter("@Type", rs.Type);
			parm[3] = new OleDbParameter("@IsShow", rs.IsShow);
			// JoinDate is passed as a string, as with the mail queue times.
			parm[4] = new OleDbParameter("@JoinDate", rs.JoinDate.ToString());
			parm[5] = new OleDbParameter("@BrowseCount", rs.BrowseCount);

			sql = "Insert Into CYVORIA_Research([Name],[Content],[Type],[IsShow],[JoinDate],[BrowseCount]) values(@Name,@Content,@Type,@IsShow,@JoinDate,@BrowseCount)";
			AccHelper.ExecuteNonQuery(sql,parm);
			return true;
		}

		/// <summary>
		///修改调查列表
		/// </summary>
		public bool ResearchUpdate(Research rs)
		{
			// ID is last because it is the last placeholder, in the WHERE clause.
			OleDbParameter[] parm = new OleDbParameter[7];
			parm[0] = new OleDbParameter("@Name", rs.Name);
			parm[1] = new OleDbParameter("@Content", rs.Content);
			parm[2] = new OleDbParameter("@Type", rs.Type);
			parm[3] = new OleDbParameter("@IsShow", rs.IsShow);
			parm[4] = new OleDbParameter("@JoinDate", rs.JoinDate.ToString());
			parm[5] = new OleDbParameter("@BrowseCount", rs.BrowseCount);
			parm[6] = new OleDbParameter("@ID", rs.ID);

			sql = "Update CYVORIA_Research Set [Name] = @Name, [Content] = @Content, [Type] = @Type, [IsShow] = @IsShow, [JoinDate] = @JoinDate, [BrowseCount] = @BrowseCount  Where [ID] = @ID ";
			AccHelper.ExecuteNonQuery(sql,parm);
			return true;
		}

		/// <summary>
		///修改调查列表的显示内容
		/// </summary>
		public bool ResearchUpdateForIsShow(Research rs)
		{
			// First clears IsShow on every survey, then sets only the given one. This leaves at
			// most one visible survey, which GetCurrentResearch relies on. If rs.IsShow is false,
			// no survey stays visible.
			sql = "Update Cyvoria_Research SET IsShow = false WHERE IsShow = true";
			AccHelper.ExecuteNonQuery(sql);
			// The bool is spliced in as text (True or False), which Access reads as a boolean
			// literal.
			sql = "Update Cyvoria_Research SET IsShow= "+rs.IsShow+" WHERE ID = " + rs.ID;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}

		/// <summary>
		///删除调查列表
		/// </summary>
		public bool ResearchDelete(int _id)
		{
			// Deletes the survey row first, then its options. These are two separate statements,
			// so they are not one atomic step.
			sql = "Delete From CYVORIA_Research Where ID=" + _id;
			AccHelper.ExecuteNonQuery(sql);
			sql = "Delete From CYVORIA_ResearchItem Where ResearchID=" + _id;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}

		/// <summary>
		/// 获得当前活动调查
		/// </summary>
		public DataRow GetCurrentResearch()
		{
			// Returns the first visible survey; since ResearchUpdateForIsShow keeps at most one
			// visible, this is normally the only one.
			sql = "Select Top 1 * From CYVORIA_Research where IsShow = True ";
			return AccHelper.ExecuteDataRow(sql);
		}

		#endregion

		#region 调查子项

		/// <summary>
		///获取调查子列表
		/// </summary>
		public DataTable GetResearchItem()
		{
			sql = "Select * From CYVORIA_ResearchItem";
			return AccHelper.ExecuteDataTable(sql);
		}
		
		/// <summary>
		///指定调查子项
		/// </summary>
		public DataRow GetResearchItem(int _id)
		{
			// Looks up one option by its own ID, not by its survey ID.
			sql = "Select * From CYVORIA_ResearchItem where ID =" + _id.ToString();
			return AccHelper.ExecuteDataRow(sql);
		}

		/// <summary>
		///添加调查子列表
		/// </summary>
		public bool ResearchItemInsert(ResearchItem ri)
		{
			// Parameter order must match the INSERT column order; ri.IsSelect is bound to the
			// IsSelected column.
			OleDbParameter[] parm = new OleDbParameter[6];
			parm[0] = new OleDbParameter("@ResearchID", ri.ResearchID);
			parm[1] = new OleDbParameter("@Order", ri.Order);
			parm[2] = new OleDbParameter("@Content", ri.Content);
			parm[3] = new OleDbParameter("@IsSelected", ri.IsSelect);
			parm[4] = new OleDbParameter("@IsShow", ri.IsShow);
			parm[5] = new OleDbParameter("@ChooseCount", ri.ChooseCount);

			sql = "Insert Into CYVORIA_ResearchItem([ResearchID],[Order],[Content],[IsSelected],[IsShow],[ChooseCount]) values(@ResearchID,@Order,@Content,@IsSelected,@IsShow,@ChooseCount)";
			// The Order just inserted is replaced by the statements below.
			AccHelper.ExecuteNonQuery(sql,parm);

			// Reads the highest ID, assumed to be the row just inserted, and sets that row's Order
			// equal to its ID. For example, new ID 42 gets Order 42, which places it after items
			// whose Order stays at or below their own IDs.
			sql = "Select Top 1 ID From CYVORIA_ResearchItem Order by ID DESC";
			dataRow = AccHelper.ExecuteDataRow(sql);
			sql = "Update CYVORIA_ResearchItem Set [order] = " + dataRow[0] + " Where ID=" + dataRow[0];
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}

		/// <summary>
		///修改调查子列表
		/// </summary>
		public bool ResearchItemUpdate(ResearchItem ri)
		{
			// Positional binding again, with ID last to match the WHERE placeholder.
			OleDbParameter[] parm = new OleDbParameter[7];
			parm[0] = new OleDbParameter("@ResearchID", ri.ResearchID);
			parm[1] = new OleDbParameter("@Order", ri.Order);
			parm[2] = new OleDbParameter("@Content", ri.Content);
			parm[3] = new OleDbParameter("@IsSelected", ri.IsSelect);
			parm[4] = new OleDbParameter("@IsShow", ri.IsShow);
			parm[5] = new OleDbParameter("@ChooseCount", ri.ChooseCount);
			parm[6] = new OleDbParameter("@ID", ri.ID);

			// Rewrites every column, including ResearchID, so an option can be moved to another
			// survey through this call.
			sql = "Update CYVORIA_ResearchItem Set [ResearchID] = @ResearchID, [Order] = @Order, [Content] = @Content, [IsSelected] = @IsSelected, [IsShow] = @IsShow, [ChooseCount] = @ChooseCount  Where [ID] = @ID ";
			AccHelper.ExecuteNonQuery(sql,parm);
			return true;
		}

		/// <summary>
		///删除调查子列表
		/// </summary>
		public bool ResearchItemDelete(int _id)
		{
			// Removes a single option; the parent survey and its other options are unaffected.
			sql = "Delete From CYVORIA_ResearchItem Where ID=" + _id;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}

		/// <summary>
		///改变调查子列表的先后顺序
		/// </summary>
		public bool SwitchResearchItem(ResearchItem ri,string state)
		{
			// Only the exact string "Up" (case-sensitive) moves an item up; any other value moves
			// it down.
			if(state == "Up")
			{
				// Finds the nearest neighbour above within the same survey: the largest Order
				// below ri.Order. The search below uses the smallest Order above it.
				sql = "Select top 1 ID,[Order] From CYVORIA_ResearchItem Where [Order] < "+ ri.Order + " and ResearchID=" + ri.ResearchID + " Order by [Order] Desc";
				dataRow = AccHelper.ExecuteDataRow(sql);
			}
			else
			{
				sql = "Select top 1 ID,[Order] From CYVORIA_ResearchItem Where [Order] > "+ ri.Order + " and ResearchID =" + ri.ResearchID + " Order by [Order] Asc";
				dataRow = AccHelper.ExecuteDataRow(sql);
			}
			// With no neighbour (already first or last), nothing changes but the method still
			// returns true.
			if (dataRow != null)
			{
				// Swaps the two Order values. For example, ri has ID 5 and Order 8, and the
				// neighbour has ID 9 and Order 6: row 9 gets 8, then row 5 gets 6. ri.Order must
				// be current, since it is written to the neighbour.
				sql = "Update CYVORIA_ResearchItem Set [Order] = " + ri.Order + " Where ID =" + dataRow[0];
				AccHelper.ExecuteNonQuery(sql);
				sql = "Update CYVORIA_ResearchItem Set [Order] = " + dataRow[1] + " Where ID=" + ri.ID;
				AccHelper.ExecuteNonQuery(sql);
			}
			return true;
		}

		#endregion




		#region  EmailType

		#region 查询

		/// <summary>
		/// 所有邮件类型
		/// </summary>
		public DataTable GetAllEmailTypes()
		{
			sql = "select * from CYVORIA_EmailFormat";
			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		/// 指定邮件类型
		/// </summary>
		public DataRow GetEmailType(int _id)
		{
			// Looks up a format by its numeric id, spliced in as digits.
			sql = "select * from CYVORIA_EmailFormat where ID = " + _id;
			return AccHelper.ExecuteDataRow(sql);
		}


		/// <summary>
		/// 指定邮件类型
		/// </summary>
		public DataRow GetEmailType(string _emailType)
		{
			// A null type is treated as an empty string, and single quotes are doubled to keep the
			// literal intact.
			sql = "select * from CYVORIA_EmailFormat where EmailType = '" + (_emailType ?? "").Replace("'", "''") + "'";
			return AccHelper.ExecuteDataRow(sql);
		}

		/// <summary>
		/// 修改
		/// </summary>
		public bool EmailFormatUpdate(EmailFormat ef)
		{
			// Positional binding: the C# property Explain feeds the ExplainInfo column, and ID
			// comes last.
			OleDbParameter[] parm = new OleDbParameter[6];
			parm[0] = new OleDbParameter("@EmailType", ef.EmailType);
			parm[1] = new OleDbParameter("@EmailTitle", ef.EmailTitle);
			parm[2] = new OleDbParameter("@EmailTemplate", ef.EmailTemplate);
			parm[3] = new OleDbParameter("@ExplainInfo", ef.Explain);
			parm[4] = new OleDbParameter("@IsSend", ef.IsSend);
			parm[5] = new OleDbParameter("@ID", ef.ID);
			// Returns true only when exactly one row was updated; an unknown ID yields false.
			return AccHelper.ExecuteNonQuery("Update CYVORIA_EmailFormat Set [EmailType] = @EmailType, [EmailTitle] = @EmailTitle, [EmailTemplate] = @EmailTemplate, [ExplainInfo] = @ExplainInfo, [IsSend] = @IsSend  Where [ID] = @ID ",parm).ToString()=="1";
		}
		#endregion
		#endregion

		#region Provider
		/// <summary>
		/// 获得供应商列表
		/// </summary>
		public DataTable GetGoodsProvider()
		{
			// Newest providers come first, assuming IDs increase with each insert.
			sql = "Select * From CYVORIA_GoodsProvider Order by ID Desc";
			dataTable = AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}


		/// <summary>
		/// 获得供应商信息
		/// </summary>
		public DataRow GetGoodsProvider(int goodsProviderID)
		{
			sql = "Select * From CYVORIA_GoodsProvider Where ID = " + goodsProviderID;
			dataRow = AccHelper.ExecuteDataRow(sql);
			return dataRow;
		}

		/// <summary>
		/// 添加供应商列表
		/// </summary>
		public bool GoodsProviderInsert(GoodsProvider gp)
		{
			
			// The names here differ in case from the SQL placeholders, which does not matter
			// because OLE DB binds by position. The Enc properties supply the stored form of each
			// field, and IsEncrypt records which form it is.
			OleDbParameter[]parm=new OleDbParameter[9]; 
			parm[0]=new OleDbParameter("@RealName",gp.RealNameEnc);
			parm[1]=new OleDbParameter("@Tel",gp.TelEnc);
			parm[2]=new OleDbParameter("@address",gp.AddressEnc);
			parm[3]=new OleDbParameter("@qQ",gp.QQEnc);
			parm[4]=new OleDbParameter("@mSN",gp.MSNEnc);
			parm[5]=new OleDbParameter("@eMail",gp.EMailEnc);
			parm[6]=new OleDbParameter("@homePage",gp.HomePageEnc);  
			parm[7]=new OleDbParameter("@backup",gp.BackupEnc); 
			parm[8]=new OleDbParameter("@IsEncrypt",gp.IsEncrypt);
			
			// The escaped \r\n\t characters only add whitespace inside the SQL text.
			sql = "Insert Into CYVORIA_GoodsProvider(realName,tel,address,qQ,mSN,eMail,homePage,backup,IsEncrypt) \r\n\t\t\t\t\tvalues(@realName,@tel,@address,@qQ,@mSN,@eMail,@homePage,@backup,@IsEncrypt)";
			AccHelper.ExecuteNonQuery(sql,parm);
			return true;
		}

		/// <summary>
		/// 修改供应商列表
		/// </summary>
		public bool GoodsProviderUpdate(GoodsProvider gp)
		{

			// Same positional order as the insert, with ID as the tenth value for the WHERE
			// clause.
			OleDbParameter[]parm=new OleDbParameter[10];
			parm[0]=new OleDbParameter("@RealName",gp.RealNameEnc);
			parm[1]=new OleDbParameter("@Tel",gp.TelEnc);
			parm[2]=new OleDbParameter("@address",gp.AddressEnc);
			parm[3]=new OleDbParameter("@qQ",gp.QQEnc);
			parm[4]=new OleDbParameter("@mSN",gp.MSNEnc);
			parm[5]=new OleDbParameter("@eMail",gp.EMailEnc);
			parm[6]=new OleDbParameter("@homePage",gp.HomePageEnc);  
			parm[7]=new OleDbParameter("@backup",gp.BackupEnc); 
			parm[8]=new OleDbParameter("@IsEncrypt",gp.IsEncrypt);
			parm[9]=new OleDbParameter("@ID",gp.ID);

			sql = "Update CYVORIA_GoodsProvider Set realName = @realName,tel = @tel,address = @address,qQ = @qQ,mSN = @mSN,eMail = @eMail,homePage= @homePage,backup = @backup,IsEncrypt = @IsEncrypt Where ID = @ID";
			AccHelper.ExecuteNonQuery(sql,parm);
			return true;
		}


		

		/// <summary>
		/// 删除供应商信息
		/// </summary>
		public bool GoodsProviderDelete(int goodsProviderID)
		{
			// Access accepts the "Delete * From" form; the row is chosen by its integer id.
			sql = "Delete * From CYVORIA_GoodsProvider Where ID = " + goodsProviderID;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}



		/// <summary>
		/// 获得数据库里加密信息的总数
		/// </summary>
		public int GoodsProviderGetEncryptCount()
		{
			// The boolean column alone serves as the condition, so only rows with IsEncrypt true
			// are counted.
			sql = "Select Count(*) From CYVORIA_GoodsProvider Where isEncrypt";
			return Convert.ToInt32(AccHelper.ExecuteScalar(sql));
		}

		/// <summary>
		/// 获得数据库里加密信息
		/// </summary>
		public DataTable GoodsProviderGetEncrypt()
		{
			// Returns the full rows counted by GoodsProviderGetEncryptCount.
			sql = "Select * From CYVORIA_GoodsProvider Where isEncrypt";
			return AccHelper.ExecuteDataTable(sql);
		}
		#endregion
	
		#region TemplateClass

		/// <summary>
		/// 指定模板类型
		/// </summary>
		public DataRow GetTemplateClassByID(int templateClassID)
		{
			// The template class key column is TemplateID.
			sql = "select * from CYVORIA_TemplateClass where TemplateID = " + templateClassID;
			return AccHelper.ExecuteDataRow(sql);
		}

		/// <summary>
		/// 指定模板类型
		/// </summary>
		public DataRow GetTemplateClassByName(string _name)
		{
			// Quotes are doubled, but _name is not null-checked, so a null name throws when
			// Replace is called.
			sql = "select * from CYVORIA_TemplateClass where TemplateName = '" + _name.Replace("'", "''") + "'";
			return AccHelper.ExecuteDataRow(sql);
		}

		/// <summary>
		/// 获得所有启用
		/// </summary>
		public DataTable GetTemplateClassByUse()
		{
			// Returns only classes whose TemplateState is 1, in display order.
			sql = "select * from CYVORIA_TemplateClass where TemplateState=1 Order by TemplateOrder";
			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		/// 获得所有
		/// </summary>
		public DataTable GetAllTemplateClass()
		{
			sql = "select * from CYVORIA_TemplateClass Order by TemplateOrder";
			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		/// 修改
		/// </summary>
		public bool TemplateClassUpdate(TemplateClass tc)
		{
			bool result = false;
			// Built by concatenation: text values have single quotes doubled, and JoinDate is
			// wrapped in # as an Access date literal in its default string form. A null Name,
			// Path, Alias, Language or Author throws here.
			sql = "update CYVORIA_TemplateClass set TemplateName = '" + tc.Name.Replace("'", "''") + "', TemplateState = " + tc.State + ", TemplatePath = '" + tc.Path.Replace("'", "''") + "', JoinDate = #" + tc.JoinDate + "#, TemplateAlias = '" + tc.Alias.Replace("'", "''") + "', TemplateOrder = " + tc.Order +", TemplateLanguage = '" + tc.Language.Replace("'", "''") + "',TemplateAuthor ='" + tc.Author.Replace("'", "''") + "' where TemplateID=" +tc.ID;
			int writeCount = AccHelper.ExecuteNonQuery(sql);
			// Succeeds only when exactly one row matched TemplateID.
			if (writeCount == 1)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 添加
		/// </summary>
		public bool TemplateClassInsert(TemplateClass tc)
		{
			bool result = false;
			// TemplateOrder is not inserted; the statements below set it.
			sql = "Insert into CYVORIA_TemplateClass (TemplateName,TemplateState,TemplatePath,JoinDate,TemplateAlias,TemplateLanguage,TemplateAuthor) values( '" + tc.Name.Replace("'", "''") + "'," + tc.State + ",'" + tc.Path.Replace("'", "''") + "',#" + tc.JoinDate + "#,'" + tc.Alias.Replace("'", "''") + "','" + tc.Language.Replace("'", "''") + "','" + tc.Author.Replace("'", "''") + "')";
			int writeCount = AccHelper.ExecuteNonQuery(sql);
			if (writeCount == 1)
			{
				result = true;
			}
			// After a successful insert, takes the first column of the row with the highest
			// TemplateID and writes that value as both the new order and the key. The new class
			// therefore gets TemplateOrder equal to its ID.
			if(result == true)
			{
				sql = "Select Top 1 * FROM CYVORIA_TemplateClass ORDER BY TemplateID DESC";
				int i = Convert.ToInt32(AccHelper.ExecuteDataRow(sql)[0]);
				sql = "UPDATE CYVORIA_TemplateClass SET TemplateOrder = " + i  + " WHERE TemplateID = " + i;
				AccHelper.ExecuteNonQuery(sql);
			}
			return result;
		}

		/// <summary>
		/// 删除
		/// </summary>
		public bool TemplateClassDelete(int templateClassID)
		{
			// Deletes only the class row; no related rows are touched here.
			sql = "Delete * From CYVORIA_TemplateClass Where TemplateID = " + templateClassID;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}

		/// <summary>
		/// 先后顺序
		/// </summary>
		public bool SwitchTemplateClass(TemplateClass tc, string _state)
		{
			// The direction test ignores case, so "up", "Up" and "UP" all move the class up;
			// anything else moves it down.
			if (string.Compare(_state,"up",true) == 0)
			{
				// Unlike survey options, the neighbour search covers the whole table, since
				// template classes have no parent grouping.
				sql = "Select Top 1 * FROM CYVORIA_TemplateClass Where TemplateOrder < " + tc.Order + " Order by TemplateOrder Desc";
			}
			else
			{
				sql = "Select Top 1 * FROM CYVORIA_TemplateClass Where TemplateOrder > " + tc.Order + " Order by TemplateOrder Asc";
			}
			dataTable = AccHelper.ExecuteDataTable(sql);
			// When a neighbour row is present, its TemplateOrder and tc's are swapped, the same
			// way as in SwitchResearchItem; tc.Order must match the stored value.
			if (dataTable != null)
			{
				sql = "Update CYVORIA_TemplateClass SET TemplateOrder=" + tc.Order + " WHERE TemplateID=" + dataTable.Rows[0]["TemplateID"];
				AccHelper.ExecuteNonQuery(sql);
				sql = "Update CYVORIA_TemplateClass SET TemplateOrder=" + dataTable.Rows[0]["TemplateOrder"] + " WHERE TemplateID=" + tc.ID;
				AccHelper.ExecuteNonQuery(sql);
			}
			return true;
		}
		#endregion

		#region Gift
		/// <summary>
		/// 获取所有礼券
		/// </summary>
		public DataTable GetGiftCertificates()
		{
			// Newest certificates come first by gcid.
			sql = "select * from CYVORIA_GiftCertificate order by gcid desc";
			dataTable = AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}

		/// <summary>
		/// 指定id的礼券
		/// </summary>
		public DataRow GetGiftCertificate(int id)
		{
			sql = "select * from CYVORIA_GiftCertificate where gcid = " + id;
			dataRow = AccHelper.ExecuteDataRow(sql);
			return dataRow;
		}

		/// <summary>
		/// 指定编号的礼券
		/// </summary>
		public DataRow GetGiftCertificate(string number)
		{
			// Lookup by certificate number; null becomes an empty string, and quotes are doubled.
			sql = "select * from CYVORIA_GiftCertificate where GCNumber = '" + (number ?? "").Replace("'", "''") + "'";
			dataRow = AccHelper.ExecuteDataRow(sql);
			return dataRow;
		}

		/// <summary>
		/// 添加礼券
		/// </summary>
		public bool GiftCertificateInsert(GiftCertificate gc)
		{
			// Positional binding in INSERT column order. UserIDs and UsedUserIDs are always stored
			// as empty strings, whatever gc holds.
			OleDbParameter[] parm = new OleDbParameter[10];
			parm[0] = new OleDbParameter("@GCName", gc.Name);
			parm[1] = new OleDbParameter("@GCNumber", gc.Number);
			parm[2] = new OleDbParameter("@IdentifyingCode", gc.IdentifyingCode);
			parm[3] = new OleDbParameter("@GCMoney", gc.Money);
			parm[4] = new OleDbParameter("@StartTime", gc.StartTime.ToString());
			parm[5] = new OleDbParameter("@EndTime", gc.EndTime.ToString());
			parm[6] = new OleDbParameter("@GCExplain", gc.Explain);
			parm[7] = new OleDbParameter("@UserIDs", "");
			parm[8] = new OleDbParameter("@UsedUserIDs", "");
			parm[9] = new OleDbParameter("@MinConsumeMoney", gc.MinConsumeMoney);

			// True only when exactly one row was inserted.
			return AccHelper.ExecuteNonQuery("Insert Into CYVORIA_GiftCertificate([GCName],[GCNumber],[IdentifyingCode],[GCMoney],[StartTime],[EndTime],[GCExplain],[UserIDs],[UsedUserIDs],[MinConsumeMoney]) values(@GCName,@GCNumber,@IdentifyingCode,@GCMoney,@StartTime,@EndTime,@GCExplain,@UserIDs,@UsedUserIDs,@MinConsumeMoney)",parm).ToString()=="1";
		}

		/// <summary>
		/// 修改礼券
		/// </summary>
		public bool GiftCertificateUpdate(GiftCertificate gc)
		{
			// Update also resets UserIDs and UsedUserIDs to empty strings on each call; GCID is
			// last, matching the WHERE placeholder.
			OleDbParameter[] parm = new OleDbParameter[11];
			parm[0] = new OleDbParameter("@GCName", gc.Name);
			parm[1] = new OleDbParameter("@GCNumber", gc.Number);
			parm[2] = new OleDbParameter("@IdentifyingCode", gc.IdentifyingCode);
			parm[3] = new OleDbParameter("@GCMoney", gc.Money);
			parm[4] = new OleDbParameter("@StartTime", gc.StartTime.ToString());
			parm[5] = new OleDbParameter("@EndTime", gc.EndTime.ToString());
			parm[6] = new OleDbParameter("@GCExplain", gc.Explain);
			parm[7] = new OleDbParameter("@UserIDs", "");
			parm[8] = new OleDbParameter("@UsedUserIDs", "");
			parm[9] = new OleDbParameter("@MinConsumeMoney", gc.MinConsumeMoney);
			parm[10] = new OleDbParameter("@GCID", gc.ID);
			return AccHelper.ExecuteNonQuery("Update CYVORIA_GiftCertificate Set [GCName] = @GCName, [GCNumber] = @GCNumber, [IdentifyingCode] = @IdentifyingCode, [GCMoney] = @GCMoney, [StartTime] = @StartTime, [EndTime] = @EndTime, [GCExplain] = @GCExplain, [UserIDs] = @UserIDs, [UsedUserIDs] = @UsedUserIDs, [MinConsumeMoney] = @MinConsumeMoney  Where [GCID] = @GCID ",parm).ToString()=="1";
		}

		/// <summary>
		/// 删除礼券
		/// </summary>
		/// <param name="id">礼券的id</param>
		public bool GiftCertificateDelete(int id)
		{
			bool result = false;
			sql = "delete * from CYVORIA_GiftCertificate where gcid = " + id;
			// The result reflects only the first execution: true when it removed exactly one row.
			int writeCount = AccHelper.ExecuteNonQuery(sql);
			AccHelper.ExecuteNonQuery(sql);
			if(writeCount == 1)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 删除用户的礼券权限
		/// </summary>
		public bool  GCRemoveUser(int gcid, int userID)
		{
			bool result = false;
			// Takes one use away from the user's grant for this certificate. The result is true
			// only when exactly one grant row matched.
			sql = "update CYVORIA_GCUser set gcCount = gcCount - 1 where gcid = " + gcid + " and UserID=" + userID;
			int writeCount = AccHelper.ExecuteNonQuery(sql);
			if(writeCount == 1)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 赋予用户礼券权限
		/// </summary>
		public bool GCAddUser(int gcid, int userID, bool actication)
		{
			bool result = false;
			
			// Checks whether the user already has a grant row for this certificate.
			sql = "select * from CYVORIA_GCUser where GCID=" + gcid+" and UserID="+userID;
			dataTable = AccHelper.ExecuteDataTable(sql);
			// A null table is treated as "no grant yet": a row is inserted with a count of 1, and
			// only this path returns true.
			if(dataTable == null)
			{
				sql = "insert into CYVORIA_GCUser(GCID,UserID,gcCount) values( " + gcid + "," + userID + ",1)";
				AccHelper.ExecuteNonQuery(sql);
				result = true;
			}
			else if (!actication)
			{
				sql = "update CYVORIA_GCUser set gcCount = gcCount + 1 where gcid = " + gcid + " and UserID=" + userID;
				AccHelper.ExecuteNonQuery(sql);
			}
			return result;
		}
		#endregion
	}
}
