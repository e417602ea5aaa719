/*
 * Implements part of the SQL Server data provider, in two halves. The first half maps business
 * objects (articles, product extension fields, suppliers, user habits, user groups, user details
 * and permission records) onto stored-procedure parameter arrays. It returns query results to
 * callers as DataRow, DataTable or PageDataSource values. Reads pass an @Action string to one
 * shared select procedure per entity, so one procedure serves lookups by id, by name and by list.
 * The second half builds DDL text from a DataTable's columns to check, create, alter and drop
 * tables. Several methods write their statement into the shared sql field and run it at once, so
 * afterwards that field holds the last statement built.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using TalleLor.Components.Business.UserHabits;
using TalleLor.Components.Business.Control;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;


namespace TalleLor.Components.DBProvider
{
	public partial class SQLServerDAL : IDataProvider
	{
		#region IDataProvider Members

		#region Article.aspx.cs
		public bool ArticleInsert(News ar)
		{
			string procedureName = "CYVORIA_Article_Insert";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ArticleID",ar.ID),
				new SqlParameter("@ParentID",ar.ParentID),
				new SqlParameter("@Title",ar.Title),
				new SqlParameter("@KeyWord",ar.Keyword),
				new SqlParameter("@Description",ar.Description),
				new SqlParameter("@Content",ar.Content),
				new SqlParameter("@Orders",ar.Orders),
				new SqlParameter("@IsTop",ar.IsTop),
				new SqlParameter("@JoinDate",ar.JoinDate),
				new SqlParameter("@BrowseTime",ar.BrowseTime),
			};
			// Index 0 is @ArticleID, so this is the parameter whose direction changes; reordering
			// the array would turn a different field into the output.
			parameters[0].Direction = ParameterDirection.Output;

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
			return (true);
		}

		public bool ArticleUpdate(News ar)
		{
			string procedureName = "CYVORIA_Article_Update";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ArticleID",ar.ID),
				new SqlParameter("@ParentID",ar.ParentID),
				new SqlParameter("@Title",ar.Title),
				new SqlParameter("@KeyWord",ar.Keyword),
				new SqlParameter("@Description",ar.Description),
				new SqlParameter("@Content",ar.Content),
				new SqlParameter("@Orders",ar.Orders),
				new SqlParameter("@IsTop",ar.IsTop),
				new SqlParameter("@JoinDate",ar.JoinDate),
				new SqlParameter("@BrowseTime",ar.BrowseTime)
			};

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
			return (true);
		}

		public bool ArticleDelete(News ar)
		{
			// Only ar.ID is used. No command type is given here, so the call relies on Db's
			// default handling of a bare procedure name.
			Db.ExecuteNonQuery(commandText: "CYVORIA_Article_Delete", commandParameters: new SqlParameter("@ArticleID",ar.ID));
			return (true);
		}

		public PageDataSource GetArticles(string title, string classIDStr, int pageSize, int currentPage)
		{
			DataSet ds = null;

			ds = Db.ExecuteDataSet(
				commandText: "CYVORIA_Article_Select",
				commandParameters: new SqlParameter[]
				{
					new SqlParameter("@Action","Search"),
					new SqlParameter("@classIDStr",Utils.GetFilterSql(classIDStr)),
					new SqlParameter("@Title",Utils.GetFilterSql(title)),
					new SqlParameter("@CurrentPage",currentPage),
					new SqlParameter("@TopNumber",pageSize),
				});

			return (new PageDataSource(ds));
		}

		public DataRow GetArticle(int articleID)
		{
			DataRow dr;

			// With no @Action, the select procedure gets only @ArticleID, and Db hands back a
			// single DataRow.
			dr = Db.ExecuteDataRow(
				commandText: "CYVORIA_Article_Select",
				commandParameters: new SqlParameter("@ArticleID",articleID));

			return (dr);
		}

		public void SwitchArticle(News ar)
		{
			string procedureName = "CYVORIA_Article_Update";

			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ArticleID", ar.ID),
				new SqlParameter("@State", ar.CompositorType),
				new SqlParameter("@Orders", ar.Orders),
				new SqlParameter("@Action", "Switch"),
			};

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
		}

		#endregion

		#region Main.aspx.cs
		/// <summary>
		/// Gathers five dashboard counts in a fixed order: [0] orders with state 1, [1] unreplied
		/// messages, [2] comments with ShowType 0, [3] Product.GetGoodsAlertCount() and [4]
		/// Product.GetGoodsCount(). Callers read the array by index, so the order must stay as it
		/// is.
		/// </summary>
		public int[] GetShopInfo()
		{
			int[] result = new int[5];
			this.sql = "Select Count(OrderFormID) From Cyvoria_OrderForm Where state = 1";

			// SQL Server's COUNT returns int, so a direct unboxing cast to int matches the boxed
			// scalar; a bigint result would need a long instead.
			result[0] = (int)(Db.ExecuteScalar(this.sql));
			
			this.sql = "Select Count(leaveID) From Cyvoria_LeaveWord Where IsReply = 0";

			result[1] = (int)(Db.ExecuteScalar(this.sql));

			this.sql = "Select Count(commentid) From Cyvoria_comment Where ShowType = 0";

			result[2] = (int)(Db.ExecuteScalar(this.sql));

			result[3] = Product.GetGoodsAlertCount();

			result[4] = Product.GetGoodsCount();

			return result;
		}
		#endregion Main.aspx.cs

		#region 创建表
		/// <summary>
		/// Probes for a table by running a count against it. Any exception counts as no table,
		/// whether it comes from a missing table or from something else such as a failed
		/// connection.
		/// </summary>
		public bool CheckHaveTable(string tableName)
		{
			bool result = true;
			this.sql = "Select Count(*) From " + tableName;

			try
			{
				// The count itself is discarded; only whether the statement throws matters.
				Db.ExecuteNonQuery(commandText: this.sql);
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Builds a CREATE TABLE statement in three steps: the identity column named idName, then
		/// one column per DataColumn in order, then the closing bracket. Each column type is
		/// typeName at the same index, or GetColumnType's mapping when typeName is null or too
		/// short. Example: columns Title (string) and Price (double) with typeName {"nvarchar(50)"}
		/// give "Create Table T( ID int identity(1,1),Title nvarchar(50),Price FLOAT)".
		/// </summary>
		public bool CreateTable(DataTable dt, string idName, string[] typeName)
		{
			if(dt.TableName == "")
			{
				throw new Exception("建表时未指定表名.");
			}
			bool result = true;
			// The identity column always comes first and is typed int identity(1,1), so its values
			// start at 1 and rise by 1.
			this.sql = "Create Table " + dt.TableName + "( " + idName + " int identity(1,1)";
			int i =0;
			foreach(DataColumn dc in dt.Columns)
			{
				string name = null;
				// i is the column's position. Length >= i + 1 means typeName[i] exists, so with a
				// shorter typeName array the remaining columns fall back to automatic types.
				if(typeName != null && typeName.Length >= i + 1)
				{
					name = typeName[i];
				}
				this.sql += "," + dc.ColumnName + " " + GetColumnType(dc, name);
				i++;
			}
			this.sql += ")";
			try
			{
				Db.ExecuteNonQuery(commandText: this.sql);
			}
			catch
			{
				// Outside debug mode the failure is swallowed, and the method returns false.
				// In debug mode the original exception is rethrown.
				result = false;
				if(Utils.IsDebug)
				{
					throw;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Every column type comes from GetColumnType's automatic mapping.
		/// </summary>
		public bool CreateTable(DataTable dt, string idName)
		{
			return CreateTable(dt, idName, null);
		}

		/// <summary>
		/// Unlike its siblings, this lets database exceptions propagate. It returns true once the
		/// statement has run.
		/// </summary>
		public bool AlterTable(string tableName, string columnName, string type)
		{
			// type is inserted verbatim after the column name, so it must be a complete SQL Server
			// type such as "varchar(100)".
			this.sql = "Alter Table " + tableName + " alter Column " + columnName + " " + type;

			Db.ExecuteNonQuery(commandText: this.sql);

			return true;
		}

		/// <summary>
		/// Any exception is reported as false rather than thrown. A column that already exists and
		/// a lost connection therefore look the same to the caller.
		/// </summary>
		public bool AddColumnToTable(string tableName, string columnName, string type)
		{
			bool result = true;
			this.sql = "Alter Table " + tableName + " add " + columnName + " " + type;

			try
			{
				Db.ExecuteNonQuery(commandText: this.sql);
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// As with AddColumnToTable, a failed statement comes back as false instead of an
		/// exception.
		/// </summary>
		public bool DropColumnFromTable(string tableName, string columnName, string type)
		{
			bool result = true;
			this.sql = "Alter Table " + tableName + " drop " + columnName;

			try
			{
				Db.ExecuteNonQuery(commandText: this.sql);
			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Drops the whole table and returns false instead of throwing if the statement fails, for
		/// example when the table does not exist.
		/// </summary>
		public bool DropTable(string tableName)
		{
			bool result = true;
			this.sql = "drop table " + tableName;

			try
			{
				Db.ExecuteNonQuery(commandText: this.sql);
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// With no typeName, maps the column's CLR type to a SQL type: string→varchar,
		/// int/long→integer, float/double/Decimal→FLOAT, DateTime→dateTime, bool→BIT. Any other
		/// type leaves the empty string. A non-null typeName is returned unchanged.
		/// </summary>
		protected string GetColumnType(DataColumn dc, string typeName)
		{
			string result = "";
            if (typeName == null)
            {
                if (dc.DataType == typeof(string))
                {
                    result = "varchar";
                }
                // The checks are separate ifs rather than else-if, but each type can match only
                // one of them, so their order does not affect the result.
                if (dc.DataType == typeof(int) || dc.DataType == typeof(long))
                    result = "integer";
                if (dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(Decimal))
                    result = "FLOAT";
                if (dc.DataType == typeof(DateTime))
                    result = "dateTime";
                if (dc.DataType == typeof(bool))
                    result = "BIT";
            }
            else
            {
                result = typeName;
            }

			return result;
		}

		/// <summary>
		/// Always uses the automatic type mapping.
		/// </summary>
		protected string GetColumnType(DataColumn dc)
		{
			return GetColumnType(dc, null);
		}
		#endregion(创建表)

		#region GoodsExtend
		public DataRow GetGoodsExtend(string name)
		{
			DataRow dr;

			dr = Db.ExecuteDataRow(
				commandText: "CYVORIA_GoodsExtendExplan_Select",
				commandParameters: new SqlParameter[]
				{
					new SqlParameter("@Action", "ByName"),
					new SqlParameter("@Name", name),
				});
			return (dr);
		}

		public DataRow GetGoodsExtend(int id)
		{
			DataRow dr;

			dr = Db.ExecuteDataRow(
				commandText: "CYVORIA_GoodsExtendExplan_Select",
				commandParameters: new SqlParameter("@EID",id));
			return (dr);
		}

		public void GoodsExtendInsert(ProductExtend goodsExtend)
		{
			string procedureName = "CYVORIA_GoodsExtendExplan_Insert";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@EID",goodsExtend.ID),
				new SqlParameter("@FieldName",goodsExtend.FieldName),
				new SqlParameter("@Name",goodsExtend.Name),
				new SqlParameter("@Backup",goodsExtend.Backup),
				new SqlParameter("@ValueMode",(int)goodsExtend.ValueMode),
				new SqlParameter("@Values",goodsExtend.Values),
				new SqlParameter("@ValueType",(int)goodsExtend.ValueType),
				new SqlParameter("@DefaultValue",goodsExtend.DefaultValue),
				new SqlParameter("@searchEnabled",goodsExtend.SearchEnabled),
				new SqlParameter("@textBoxLine",goodsExtend.TextBoxLine),
				new SqlParameter("@Orders",goodsExtend.Orders),
				new SqlParameter("@GoodsClassIDs",goodsExtend.GoodsClassIdStr),
				new SqlParameter("@IsUserOperate",goodsExtend.IsUserOperate),
			};
			parameters[0].Direction = ParameterDirection.Output;

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
		}

		/// <summary>
		/// Switch mode of the update procedure, sending only ID, the given state string and Orders.
		/// Returns true whenever no exception occurs.
		/// </summary>
		public bool SwitchGoodsExtend(ProductExtend goodsExtend, string state)
		{
			string procedureName = "CYVORIA_GoodsExtendExplan_Update";

			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@EID", goodsExtend.ID),
				new SqlParameter("@State", state),
				new SqlParameter("@Orders", goodsExtend.Orders),
				new SqlParameter("@Action", "Switch"),
			};

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
			return (true);
		}

		public void GoodsExtendUpdate(ProductExtend goodsExtend)
		{
			string procedureName = "CYVORIA_GoodsExtendExplan_Update";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@EID",goodsExtend.ID),
				new SqlParameter("@FieldName",goodsExtend.FieldName),
				new SqlParameter("@Name",goodsExtend.Name),
				new SqlParameter("@Backup",goodsExtend.Backup),
				new SqlParameter("@ValueMode",(int)goodsExtend.ValueMode),
				new SqlParameter("@Values",goodsExtend.Values),
				new SqlParameter("@ValueType",(int)goodsExtend.ValueType),
				new SqlParameter("@DefaultValue",goodsExtend.DefaultValue),
				new SqlParameter("@searchEnabled",goodsExtend.SearchEnabled),
				new SqlParameter("@textBoxLine",goodsExtend.TextBoxLine),
				new SqlParameter("@Orders",goodsExtend.Orders),
				new SqlParameter("@GoodsClassIDs",goodsExtend.GoodsClassIdStr),
				new SqlParameter("@IsUserOperate",goodsExtend.IsUserOperate),
			};

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
		}

		public void GoodsExtendDelete(ProductExtend goodsExtend)
		{
			// Only goodsExtend.ID is used to pick the row to delete.
			Db.ExecuteNonQuery(
				commandText: "CYVORIA_GoodsExtendExplan_Delete",
				commandParameters: new SqlParameter[]
				{
					new SqlParameter("@EID", goodsExtend.ID),
				});
		}

		/// <summary>
		/// Every extension definition, read through the GetAllExplan action, as one table.
		/// </summary>
		public DataTable GetAllExtend()
		{
			DataTable dt;

			dt = Db.ExecuteDataTable(
				commandText: "CYVORIA_GoodsExtendExplan_Select",
				commandParameters: new SqlParameter("@Action", "GetAllExplan"));

			return (dt);
		}

		/// <summary>
		/// Returns the rows that the select procedure's GetSearchEnabledExtend action yields.
		/// </summary>
		public DataTable GetSearchEnabledExtend()
		{
			DataTable dt;

			dt = Db.ExecuteDataTable(
				commandText: "CYVORIA_GoodsExtendExplan_Select",
				commandParameters: new SqlParameter("@Action", "GetSearchEnabledExtend"));

			return (dt);
		}
		
		#endregion

		#region 供货商功能
		/// <summary>
		/// Runs the supplier procedure's GetCarrierTotal action for one supplier id.
		/// </summary>
		public DataTable GetCarrierTotal(int _feederID)
		{
			DataTable dt;

			dt = Db.ExecuteDataTable(
				commandText: "CYVORIA_GoodsProvider_Select",
				commandParameters: new SqlParameter[]
				{
					new SqlParameter("@Action","GetCarrierTotal"),
					new SqlParameter("@FeederID",_feederID),
				});

			return (dt);
		}

		/// <summary>
		/// Stamps the supplier's order-form details with the current time. DateTime.Now.ToString()
		/// formats with the server's current culture, so the procedure receives text in that
		/// format.
		/// </summary>
		public Boolean SetCarrierOrderForm(int _feederID)
		{
			Db.ExecuteNonQuery(
				commandText: "CYVORIA_GoodsProvider_Update",
				commandParameters: new SqlParameter[]
				{
				new SqlParameter("@Action","UpdateOrderFormDetail"),
				new SqlParameter("@RequestTime",DateTime.Now.ToString()),
				new SqlParameter("@ID",_feederID),
				});

			return (true);
		}

		public DataTable GetCarrierHistory(int _feederID, String startTime, String endTime)
		{
			DataTable dt;

			// Null bounds become empty strings, so both @StartTime and @EndTime carry a string
			// value rather than null.
			if (startTime == null)
				startTime = "";

			if (endTime == null)
				endTime = "";

			dt = Db.ExecuteDataTable(
				commandText: "CYVORIA_GoodsProvider_Select",
				commandParameters: new SqlParameter[]
				{
				new SqlParameter("@Action","GetCarrierHistory"),
				new SqlParameter("@feederID",_feederID),
				new SqlParameter("@StartTime",startTime),
				new SqlParameter("@EndTime",endTime),
				});

			return (dt);
		}

		public DataTable GetCarrierHistoryDetail(int _feederID, DateTime carrierTime)
		{
			DataTable dt;

			dt = Db.ExecuteDataTable(
				commandText: "CYVORIA_GoodsProvider_Select",
				commandParameters: new SqlParameter[]
				{
				new SqlParameter("@Action","GetCarrierTotal"),
				new SqlParameter("@FeederID",_feederID),
				new SqlParameter("@StartTime",carrierTime.ToString()),
				});

			return (dt);
		}
		#endregion(供货商功能)

		#region 用户行为分析
		public DataRow GetUserHabit(int id)
		{
			DataRow dr;

			dr = Db.ExecuteDataRow(
				commandText: "CYVORIA_UserHabit_Select",
				commandParameters: new SqlParameter("@ID", id));

			return (dr);
		}

		public void UserHabitInsert(UserHabit uh)
		{
			string procedureName = "CYVORIA_UserHabit_Insert";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ID",uh.ID),
				new SqlParameter("@LastCommData",uh.LastCommData),
			};
			parameters[0].Direction = ParameterDirection.Output;

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
		}

		public void UserHabitUpdate(UserHabit uh)
		{
			string procedureName = "CYVORIA_UserHabit_Update";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ID",uh.ID),
				new SqlParameter("@LastCommData",uh.LastCommData),
			};

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);
		}

		public void UserHabitDelete(UserHabit uh)
		{
			// Deletes by uh.ID alone, with no command type given, as in ArticleDelete.
			Db.ExecuteNonQuery(commandText: "CYVORIA_UserHabit_Delete", commandParameters: new SqlParameter("@ID", uh.ID));
		}

		#endregion

		#region 会员管理
		/// <summary>
		/// Loads a group by id; the string overload below uses the ByGroupName action instead.
		/// </summary>
		public DataRow InitUserGroup(int groupID)
		{
			DataRow dr;

			dr = Db.ExecuteDataRow(
				commandText: "CYVORIA_UserGroup_Select",
				commandParameters: new SqlParameter("@GroupID", groupID));

			return (dr);
		}

		public DataRow InitUserGroup(string groupName)
		{
			DataRow dr;

			dr = Db.ExecuteDataRow(
				commandText: "CYVORIA_UserGroup_Select",
				commandParameters: new SqlParameter[]
				{
					new SqlParameter("@Action", "ByGroupName"),
					new SqlParameter("@GroupName", groupName),
				});

			return (dr);
		}

		public bool UserGroupInsert(UserGroup group)
		{
			string procedureName = "CYVORIA_UserGroup_Insert";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@GroupID",group.ID),
				new SqlParameter("@GroupName",group.Name),
				new SqlParameter("@GroupInfo",group.Description),
				new SqlParameter("@GroupAuthor",""),
				new SqlParameter("@GroupSetting",group.Setting.SettingStr),
				new SqlParameter("@GroupJifenLimit",group.JifenLimit),
				new SqlParameter("@ShoppingMoney",group.ShoppingMoney),
			};
			parameters[0].Direction = ParameterDirection.Output;

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);

			// Output values are filled in only after the command has run, so this read must follow
			// ExecuteNonQuery. Convert.ToInt32 throws if the value is DBNull.
			group.ID = Convert.ToInt32(parameters[0].Value);

			return (true);
		}

		public bool UserGroupUpdate(UserGroup group)
		{
			string procedureName = "CYVORIA_UserGroup_Update";
			SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@GroupID",group.ID),
				new SqlParameter("@GroupName",group.Name),
				new SqlParameter("@GroupInfo",group.Description),
				new SqlParameter("@GroupAuthor",""),
				new SqlParameter("@GroupSetting",group.Setting.SettingStr),
				new SqlParameter("@GroupJifenLimit",group.JifenLimit),
				new SqlParameter("@ShoppingMoney",group.ShoppingMoney),
			};

			Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);

			return (true);
		}

		public bool DeleteUserGroup(int id)
		{
			// Unlike the other deletes, this passes CommandType.StoredProcedure explicitly.
			// Returns true whenever no exception occurs.
			Db.ExecuteNonQuery(
				commandText: "CYVORIA_UserGroup_Delete",
				commandType: CommandType.StoredProcedure,
				commandParameters: new SqlParameter("GroupID", id));
			return (true);
		}

		public int GetUsersCount(int groupID)
		{
			int count;

			// Convert.ToInt32 accepts whatever numeric type the scalar comes back as and turns a
			// null object into 0, while DBNull would throw.
			count = Convert.ToInt32(Db.ExecuteScalar(
				commandText: "CYVORIA_UserGroup_Select",
				commandParameters: new SqlParameter[]
				{
					new SqlParameter("@Action","GetUserCountForGroup"),
					new SqlParameter("@GroupID",groupID),
				}));

			return (count);
		}

		public DataTable GetAllUserGroups()
		{
			DataTable dt;

			dt = Db.ExecuteDataTable(
				commandText: "CYVORIA_UserGroup_Select",
				commandParameters: new SqlParameter("@Action", "GetAllUserGroup"));

			return (dt);
		}
		#endregion(会员管理)

		#region 用户统计

		/// <summary>
		/// Reads the members of one group through the GetUserForStatistics action; only group.ID is
		/// used from the argument.
		/// </summary>
		public System.Data.DataTable GetGroupMembers(UserGroup group)
		{
			DataTable dt;

			dt = Db.ExecuteDataTable(
				commandText: "CYVORIA_UserGroup_Select",
				commandParameters: new SqlParameter[]
				{
					new SqlParameter("@Action", "GetUserForStatistics"),
					new SqlParameter("@GroupID", group.ID)
				});

			return (dt);
		}

		#endregion(用户统计)

        #region UserDetail
        /// <summary>
        /// Looks up one user's details through the ByUserID action; the string overload below does
        /// the same through ByEmail.
        /// </summary>
        public DataRow GetUserDetail(int userID)
        {
            DataRow dr;
            dr = Db.ExecuteDataRow(
                commandText: "CYVORIA_UserDetail_Select",
                commandParameters: new SqlParameter[]
                {
                    new SqlParameter("@Action","ByUserID"),
                    new SqlParameter("@UserID",userID),
                });
            return dr;
        }

        public DataRow GetUserDetail(string email)
        {
            DataRow dr;
            dr = Db.ExecuteDataRow(
                commandText: "CYVORIA_UserDetail_Select",
                commandParameters: new SqlParameter[]
                {
                    new SqlParameter("@Action","ByEmail"),
                    new SqlParameter("@Email",email),
                });
            return dr;
        }
        public bool UserDetailInsert(UserDetail ud)
        {
            string procedureName = "CYVORIA_UserDetail_Insert";
            SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ID", ud.ID),
				new SqlParameter("@UserID", ud.UserID),
				new SqlParameter("@Email", ud.Email),
				new SqlParameter("@UserName", ud.UserName),
				new SqlParameter("@Sex", ud.Sex),
				new SqlParameter("@Birthday", ud.Birthday),
				new SqlParameter("@IdentityCard", ud.IdentityCard),
				new SqlParameter("@Country", ud.Country),
				new SqlParameter("@State", ud.State),
				new SqlParameter("@City", ud.City),
				new SqlParameter("@Address", ud.Address),
				new SqlParameter("@ZipCode", ud.ZipCode),
				new SqlParameter("@HomeTelphone", ud.HomeTelphone),
				new SqlParameter("@Mobile", ud.Mobile),
				new SqlParameter("@PayMentID", ud.PaymentID),
				new SqlParameter("@SendMethodID", ud.SendMethodID),
			};
            parameters[0].Direction = ParameterDirection.Output;

            Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);

            return (true);
        }
        public bool UserDetailUpdate(UserDetail ud)
        {
            string procedureName = "CYVORIA_UserDetail_Update";
            SqlParameter[] parameters = new SqlParameter[]
			{
				new SqlParameter("@ID", ud.ID),
				new SqlParameter("@UserID", ud.UserID),
				new SqlParameter("@Email", ud.Email),
				new SqlParameter("@UserName", ud.UserName),
				new SqlParameter("@Sex", ud.Sex),
				new SqlParameter("@Birthday", ud.Birthday),
				new SqlParameter("@IdentityCard", ud.IdentityCard),
				new SqlParameter("@Country", ud.Country),
				new SqlParameter("@State", ud.State),
				new SqlParameter("@City", ud.City),
				new SqlParameter("@Address", ud.Address),
				new SqlParameter("@ZipCode", ud.ZipCode),
				new SqlParameter("@HomeTelphone", ud.HomeTelphone),
				new SqlParameter("@Mobile", ud.Mobile),
				new SqlParameter("@PayMentID", ud.PaymentID),
				new SqlParameter("@SendMethodID", ud.SendMethodID),
			};

            Db.ExecuteNonQuery(commandText: procedureName, commandType: CommandType.StoredProcedure, commandParameters: parameters);

            return (true);
        }
        #endregion

        #region 权限
        public DataRow GetUserControl(int id)
        {
            // id is an int, so the concatenated text can only contain digits and an optional minus
            // sign.
            sql = "select * from CYVORIA_UserControl where ID = " + id;
            return Db.ExecuteDataRow(commandText: sql);
        }

        /// <summary>
        /// Returns every row of the permission table as one DataTable.
        /// </summary>
        public DataTable GetUserControls()
        {
            sql = "select * from CYVORIA_UserControl";
            return Db.ExecuteDataTable(commandText: sql);
        }

        /// <summary>
        /// Inserts a permission record with parameterized text rather than a stored procedure. Each
        /// null string becomes "" so every listed column gets a value.
        /// </summary>
        public bool UserControlInsert(UserControl uc)
        {
            bool blResult = false;
            sql = "insert into CYVORIA_UserControl(Name,PageCommand,Explan,Reference,Instance,Backup) values ("
                + "@Name,@PageCommand,@Explan,@Reference,@Instance,@Backup)";
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@Name", uc.Name ?? ""),
                new SqlParameter("@PageCommand", uc.PageCommand ?? ""),
                new SqlParameter("@Explan", uc.Explan ?? ""),
                new SqlParameter("@Reference", uc.Reference ?? ""),
                new SqlParameter("@Instance", uc.Instance ?? ""),
                new SqlParameter("@Backup", uc.Backup ?? ""),
            };
            int result = Db.ExecuteNonQuery(commandText: sql, commandType: CommandType.Text, commandParameters: parameters);
            // Only a reported count of exactly one affected row yields true; zero or more than one
            // rows both return false.
            if (result == 1)
            {
                blResult = true;
            }
            return blResult;
        }

        #endregion
        #endregion
    }
}
