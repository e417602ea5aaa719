/*
 * Maps order, administrator, file and article-category operations onto SQL Server stored
 * procedures; the one exception is a parameterised text INSERT for order detail rows. Most methods
 * build a parameter array and pass it to the shared Db helper with a procedure name, then return
 * its DataTable, DataRow or scalar directly. Several read procedures are reused across methods,
 * with an @Action value choosing the query branch. Write methods report success in one of three
 * ways: exactly one affected row, an output key greater than zero, or plain true once the call
 * returns. OrderFormInsert is the one multi-step path. It writes the order header first, then
 * loads the cart goods into the class-level dataTable member and reads per-goods cookie values to
 * insert one detail row per goods row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// SQLServerDAL 的摘要说明。
	/// </summary>
	public partial class SQLServerDAL :  IDataProvider
	{
		#region OrderForm("&")

		/// <summary>
		/// 插入一个订单的主表和详细内容
		/// </summary>
		public bool OrderFormInsert(OrderForm of,string[] goodsids)
		{
			// 先插入订单主表

			string ssql = "Cyvoria_OrderForm_Insert";
			// Header parameters are taken one to one from the OrderForm. @OrderFormID must stay
			// first because the direction change below addresses it as param[0].
			SqlParameter[] param = new SqlParameter[]
				{
					new SqlParameter("@OrderFormID",of.ID),
					new SqlParameter("@OrderFormNum",of.Number),
					new SqlParameter("@UserID",of.UserID),
					new SqlParameter("@UserName",of.UserName),
					new SqlParameter("@GoodsMoney",of.GoodsMoney),
					new SqlParameter("@SendMethodMoney",of.SendMethodMoney),
					new SqlParameter("@GoodsCount",of.GoodsCount),
					new SqlParameter("@State",of.State),
					new SqlParameter("@SendMethodName",of.SendMethodName),
					new SqlParameter("@PayMentName",of.PaymentName),
					new SqlParameter("@NeedInvoice",of.NeedInvoice),
					new SqlParameter("@InvoiceTitle",of.InvoiceTitle),
					new SqlParameter("@Remark",of.Remark),
					new SqlParameter("@CName",of.CName),
					new SqlParameter("@CAddress",of.CAddress),
					new SqlParameter("@CEmail",of.CEmail),
					new SqlParameter("@CZipCode",of.CZipCode),
					new SqlParameter("@CTelephone",of.CTelephone),
					new SqlParameter("@IsSuccess",of.IsSuccess),
					new SqlParameter("@JoinDate",of.JoinDate),
					new SqlParameter("@PayMentType",of.PayMentType),
					new SqlParameter("@GCID",of.GCID),
					new SqlParameter("@UsedGCMoney",of.UsedGCMoney),
                    new SqlParameter("@OrderKey",of.OrderKey)
				};
			// Marking @OrderFormID as output lets the procedure write the new key into
			// param[0].Value. Moving that parameter away from index 0 would change which parameter
			// this line affects.
			param[0].Direction = ParameterDirection.Output;

			// The header is written before any detail row. Detail rows are tied to it through
			// of.Number sent as @OrderFormNum, not through the generated ID.
			Db.ExecuteNonQuery(ssql,CommandType.StoredProcedure,param);

			// 获取会员所下的商品列表
			dataTable = Product.GetShopCartGoods(goodsids);

			// goodscount and discount are assigned on every path inside the loop before use, so no
			// value carries over from one goods row to the next.
			int goodscount,discount;
			string goodsID,goodsName;

			// These are cookie names. ShopCart supplies quantities keyed by goods ID,
			// goodsDiscount supplies per-goods discounts, and promotionGoods supplies a price that
			// replaces the member price.
			const string shopCartType = "ShopCart";
			const string promotionType = "promotionGoods";
			const string discountType = "goodsDiscount";

			// One detail row is inserted per goods row, so an empty goods list leaves the order
			// with a header and no details.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				goodsID = dataRow["GoodsID"].ToString();
				goodsName = dataRow["GoodsName"].ToString();

				// When a cookie named after the goods ID itself exists, the quantity is first
				// looked up in that cookie, using the specification name as the key.
				if (Cookie.GetCookieKey(goodsID)!=null)
				{
					// The spec name is the text between the first "(" and the first ")" in the
					// goods name. For "Shirt (Red)" the indexes are 6 and 10, so the call is
					// Substring(7, 3), which gives "Red".
					string specName = goodsName.Substring(goodsName.IndexOf("(")+1,goodsName.IndexOf(")")-goodsName.IndexOf("(")-1);

					if (Cookie.GetCookie(goodsID,specName)!=null)
					{
						goodscount = Convert.ToInt32(Cookie.GetCookie(goodsID,specName));
					}
					else
					{
						// The spec key was absent, so the quantity falls back to the ShopCart
						// cookie entry for this goods ID.
						goodscount = Convert.ToInt32(Cookie.GetCookie(shopCartType,goodsID));
					}
				}
				else
				{
					// Goods without their own cookie read the quantity straight from ShopCart.
					// Convert.ToInt32 turns a null value into 0, so a missing entry gives a count
					// of 0.
					goodscount = Convert.ToInt32(Cookie.GetCookie(shopCartType,goodsID));
				}

				// A goodsDiscount entry is converted to int. Without one, the detail row stores
				// 100 as its discount.
				if (Cookie.GetCookie(discountType,goodsID) != null)
				{
					discount = Convert.ToInt32(Cookie.GetCookie(discountType,goodsID));
				}
				else
				{
					discount = 100;
				}
				
				// MemberPrice is kept as a string so that the promotion cookie value can replace
				// it with no separate code path.
				string memberPrice = dataRow["MemberPrice"].ToString();

				// A promotionGoods entry overrides the price with the cookie value and appends "
				// (赠品)" to the name. This happens after the spec name was extracted, so the added
				// parentheses cannot affect the lookup above.
				if (Cookie.GetCookie(promotionType,goodsID) != null)
				{
					memberPrice = Cookie.GetCookie(promotionType,goodsID).ToString();
					goodsName += " (赠品)";
				}

				//如果有则到,写入订单中
				sql = "Insert Into Cyvoria_orderFormDetail(OrderFormNum,GoodsID,GoodsName,GoodsNumber,GoodsUnit,MarketPrice," +
					"MemberPrice,GoodsCount,BasePrice,FeederID,discount,IsRequest,RequestTime) " +
					"values(@OrderFormNum,@GoodsID,@GoodsName,@GoodsNumber,@GoodsUnit,@MarketPrice," +
					"@MemberPrice,@GoodsCount,@BasePrice,@FeederID,@discount,0,getdate())";

				// The detail INSERT text fixes IsRequest at 0 and RequestTime at the server's
				// getdate(). A null order number is sent as an empty string rather than null.
				SqlParameter[] detailParam = new SqlParameter[]
					{
						new SqlParameter("@OrderFormNum",of.Number ?? ""),
						new SqlParameter("@GoodsID",goodsID),
						new SqlParameter("@GoodsName",goodsName),
						new SqlParameter("@GoodsNumber",dataRow["GoodsNumber"]),
						new SqlParameter("@GoodsUnit",dataRow["GoodsUnit"]),
						new SqlParameter("@MarketPrice",dataRow["MarketPrice"]),
						new SqlParameter("@MemberPrice",memberPrice),
						new SqlParameter("@GoodsCount",goodscount),
						new SqlParameter("@BasePrice",dataRow["BasePrice"]),
						new SqlParameter("@FeederID",dataRow["FeederID"]),
						new SqlParameter("@discount",discount)
					};

				// Each detail row is inserted by its own call, using the insert text held in the
				// class-level sql member.
				Db.ExecuteNonQuery(sql,CommandType.Text,detailParam);
			}

			// The result is true on every path that reaches this line; any failure surfaces only
			// as an exception from the calls above.
			return true;
		}
		#region 订单统计
		/// <summary>
		/// 统计不同年代月统计等订单状况
		/// 返回 月份、订单数量、总金额
		/// </summary>
		public DataTable GetOrderStat(int _state,int year,int month)
		{
            // Cyvoria_OrderForm_Select serves most order reads in this class. Here the ByAnalysis
            // branch receives state, year and month filters.
            string sqlstr = "Cyvoria_OrderForm_Select";
			IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@Action","ByAnalysis"),
					new SqlParameter("@State",_state),
					new SqlParameter("@Year",year),
					new SqlParameter("@Month",month)
				};
		
            return Db.ExecuteDataTable(sqlstr, param);
		}

		/// <summary>
		/// 获取订单商品统计
		/// </summary>
		/// <param name="_countList">前几名</param>
		/// <param name="_year">年份</param>
		/// <param name="_month">月份</param>
		/// <param name="_day">天数</param>
		public DataTable GetOrderGoodsStat(int _countList,int _year,int _month,int _day)
		{
			// The parameters are listed in a different order from the method signature.
			// SqlParameter binds by name, so only the names must match the procedure.
			string sqlstr = "Cyvoria_OrderForm_Select";
			IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@Action","BySaledAnalysis"),
					new SqlParameter("@Day",_day),
					new SqlParameter("@Year",_year),
					new SqlParameter("@TopNumber",_countList),
					new SqlParameter("@Month",_month)
				};
			return Db.ExecuteDataTable(sqlstr, param);
		}

		/// <summary>
		/// 获取订单总统计
		/// </summary>
		public DataRow GetOrderSum(int year,int month)
		{
            // The BySaledCountAnalysis branch is read through ExecuteDataRow, so the caller
            // receives a single DataRow.
            string sqlstr = "Cyvoria_OrderForm_Select";
			IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@Action","BySaledCountAnalysis"),
					new SqlParameter("@Year",year),
					new SqlParameter("@Month",month)
				};

            return Db.ExecuteDataRow(sqlstr, param);
		}
		
		#endregion

		/// <summary>
		/// 更新订单信息(用于更新SCP进程推送成功与否)
		/// </summary>
		public bool OrderFormUpdate(OrderForm of)
		{
			// UpdateState sends the state, ID, order key and success flag together. All four come
			// from the same OrderForm instance.
			string sqlstr = "Cyvoria_OrderForm_Update";
			IDataParameter[] param = new IDataParameter[]
				{
					new SqlParameter("@Action","UpdateState"),
					new SqlParameter("@State",of.State),
					new SqlParameter("@OrderFormID",of.ID),
                    new SqlParameter("@OrderKey",of.OrderKey),
					new SqlParameter("@IsSuccess",of.IsSuccess)
				};
			int flag = Db.ExecuteNonQuery(sqlstr, param);
			// Success means exactly one affected row; a count of 0 or of 2 both return false.
			if(flag == 1)
				return true;
			return false;
		}

		/// <summary>
		/// 删除一个订单
		/// </summary>
		public bool OrderFormDelete(OrderForm of)
		{
			// Deletion passes both the ID and the order number. The result is true only when
			// ExecuteNonQuery reports exactly one row.
			string sqlstr = "Cyvoria_OrderForm_Delete";
			IDataParameter[] param = new IDataParameter[]
				{
					new SqlParameter("@OrderFormID",of.ID),
					new SqlParameter("@OrderFormNum",of.Number)
				};
			int flag = Db.ExecuteNonQuery(sqlstr, param);
			if(flag == 1)
				return true;
			return false;
		}		

		/// <summary>
		/// 获取订单信息
		/// </summary>
		/// <param name="orderID">订单ID</param>
		public DataRow GetOrderForm(int orderID)
		{
            // No @Action is passed, so the procedure runs with @Action left unset and @OrderFormID
            // as its only input.
            string sqlstr = "Cyvoria_OrderForm_Select";
			IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@OrderFormID",orderID)
				};
            return Db.ExecuteDataRow(sqlstr, param);
		}

		/// <summary>
		/// 获取订单信息
		/// </summary>
		/// <param name="orderNumber">订单号</param>
		public DataRow GetOrderForm(string orderNumber)
		{
            // The string overload uses the ByOrderFormNum branch. This is the same key
            // OrderFormInsert writes into every detail row.
            string sqlstr = "Cyvoria_OrderForm_Select";
			IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@OrderFormNum",orderNumber),
					new SqlParameter("@Action","ByOrderFormNum")
                    };
            return Db.ExecuteDataRow(sqlstr, param);
		}

		/// <summary>
		/// 获取某日的订单总金额
		/// </summary>
		public decimal GetOrderFormMoney(int state,DateTime d1,DateTime d2)
		{
			// Both dates are sent as strings from DateTime.ToString(), which follows the current
			// culture. The procedure must therefore accept that format.
			string sqlstr = "Cyvoria_OrderForm_Select";
			IDataParameter[] param = new IDataParameter[]
				{
					new SqlParameter("@StartDate",d1.ToString()),
					new SqlParameter("@EndDate",d2.ToString()),
					new SqlParameter("@State",state),
					new SqlParameter("@Action","GetOrderFormMoney")
                    };
			// The scalar result is converted to decimal for the caller.
			return Convert.ToDecimal(Db.ExecuteScalar(sqlstr, param));
		}

		/// <summary>
		/// 获取一个订单的订单详细
		/// </summary>
		/// <param name="OrderFormNum">订单编号</param>
		public DataTable GetOrderFormDetail(string OrderFormNum)
		{
            // Detail rows are read back by order number, matching the @OrderFormNum value each row
            // received in OrderFormInsert.
            string sqlstr = "Cyvoria_OrderFormDetail_Select";
			IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@OrderFormNum",OrderFormNum),
					new SqlParameter("@Action","ByOrderFormNum")
				};

            return Db.ExecuteDataTable(sqlstr, param);
		}
		
		/// <summary>
		/// 获取一个订单的订单商品和供应商信息(用于推送)
		/// </summary>
		/// <param name="OrderFormNum">订单号</param>
		public DataTable GetOrderFormDetailAndGoodsProvider(string OrderFormNum)
		{
			// Same detail procedure with a different @Action; the order number is again the only
			// key.
			string sqlstr = "CYVORIA_OrderFormDetail_Select";
			IDataParameter[] param = new IDataParameter[]
				{
					new SqlParameter("@OrderFormNum",OrderFormNum),
					new SqlParameter("@Action","GetOrderFormDetailAndGoodsProvider")
				};

            return Db.ExecuteDataTable(sqlstr, param);
		}

		/// <summary>
		/// 会员订单搜索
		/// </summary>
		/// <param name="userID">会员ID</param>
		/// <param name="orderForm">搜索条件</param>
		public DataTable OrderFormSearch(int userID, OrderForm orderForm)
		{
            // Each filter starts at a neutral value: empty strings for number and dates, and "0"
            // for state. The Search branch receives these when the caller set nothing.
            string ordernumber = "";
            string startdate = "";
            string enddate = "";
            string state = "0";

            if (orderForm.Number != "") ordernumber = orderForm.Number;
           

            // A start date is sent only when Utils.IsDate accepts it. It is parsed and reformatted
            // through DateTime.ToString, so different spellings of the same day reach the
            // procedure in one current-culture form, and an unparsable value leaves the filter
            // empty.
            if (orderForm.SearchStartDate != null && Utils.IsDate(orderForm.SearchStartDate)) startdate = Convert.ToDateTime(orderForm.SearchStartDate).ToString();
            
            // The end date follows the same rule as the start date.
            if (orderForm.SearchEndDate != null && Utils.IsDate(orderForm.SearchEndDate)) enddate = Convert.ToDateTime(orderForm.SearchEndDate).ToString();
            

            // A State of 0 keeps "0". Any other value, such as 3, is sent as its string "3".
            if (orderForm.State != 0) state = orderForm.State.ToString();

            string sqlstr = "Cyvoria_OrderForm_Select";
            IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@Action",  "Search"),
					new SqlParameter("@State",  state),
					new SqlParameter("@OrderNumber",  ordernumber),
					new SqlParameter("@UserID",  userID),
					new SqlParameter("@StartDate", startdate),
					new SqlParameter("@EndDate",  enddate)
					
                };
            return Db.ExecuteDataTable(sqlstr, param); 
		}

        /// <summary>
        /// 获取订单数统计datarow统计
        /// </summary>
        public DataRow GetOrderCount()
        {
            // GetOrderCount takes no filters, and one DataRow comes back.
            string sqlstr = "Cyvoria_OrderForm_Select";
            IDataParameter[] param = new IDataParameter[]
                { 
                    new SqlParameter("@Action","GetOrderCount")
                };
            return Db.ExecuteDataRow(sqlstr, param); 
        }

		
		#endregion
		#region Admin("&")
		
		/// <summary>
		/// 获得所有管理员
		/// </summary>
		public DataTable GetAllAdmins()
		{
            string sqlstr = "Cyvoria_Admin_Select";
			IDataParameter[] param = new IDataParameter[1]
                {
				    new SqlParameter("@Action","GetAllAdmin")
                };
            return Db.ExecuteDataTable(sqlstr, param); 
		}

		public DataRow GetAdmin(int id)
		{
            // Looks up by @id without an @Action value, unlike the name overload below, which
            // selects ByAdminName.
            string sqlstr = "Cyvoria_Admin_Select";

            IDataParameter[] param = new IDataParameter[]
                { 
				    new SqlParameter("@id",id)
                };
            return Db.ExecuteDataRow(sqlstr, param); 

		}

		/// <summary>
		/// 获取管理员信息
		/// </summary>
		/// <param name="name">管理员名称</param>
		public DataRow GetAdmin(string name)
		{
            string sqlstr = "Cyvoria_Admin_Select";
			IDataParameter[] param = new IDataParameter[]
                { 
				    new SqlParameter("@Action","ByAdminName"),
				    new SqlParameter("@UserName",name)
                };
            return Db.ExecuteDataRow(sqlstr, param); 
		}

		/// <summary>
		/// 插入一个新成员
		/// </summary>
		public bool AdminInsert(Admin ad)
		{
			string sqlstr = "Cyvoria_Admin_Insert";
			// @ID is filled by Cyvoria_Admin_Insert as an output. LastLogoutTime is stamped with
			// DateTime.Now at call time instead of coming from the Admin object.
			SqlParameter[] param = new SqlParameter[10]
				{
					new SqlParameter("@ID",ad.ID),
					new SqlParameter("@UserName",ad.Name),
					new SqlParameter("@UserPassword",ad.Password),
					new SqlParameter("@LastLoginIP",ad.LastLoginIP),
					new SqlParameter("@LastLoginTime",ad.LastLoginTime),
					new SqlParameter("@LastLogoutTime",DateTime.Now),
					new SqlParameter("@LoginTimes",ad.LoginTimes),
					new SqlParameter("@Authority",ad.AuthorityStr),
					new SqlParameter("@State",ad.Enabled),
					new SqlParameter("@IsSystemAdmin",ad.IsSystemAdmin)
				};
			param[0].Direction = ParameterDirection.Output;
			// True only when exactly one row is reported affected.
			int flag = Db.ExecuteNonQuery(sqlstr,CommandType.StoredProcedure,param);
			if(flag == 1)
				return true;
			return false;
		}


		/// <summary>
		/// 更新一个成员
		/// </summary>
		public bool AdminUpdate(Admin ad)
		{
			string sqlstr = "Cyvoria_Admin_Update";
			// Same ten parameters as AdminInsert, but @ID stays an input here and selects the
			// admin to update. LastLogoutTime is again set to the current time.
			SqlParameter[] param = new SqlParameter[10]
				{
					new SqlParameter("@ID",ad.ID),
					new SqlParameter("@UserName",ad.Name),
					new SqlParameter("@UserPassword",ad.Password),
					new SqlParameter("@LastLoginIP",ad.LastLoginIP),
					new SqlParameter("@LastLoginTime",ad.LastLoginTime),
					new SqlParameter("@LastLogoutTime",DateTime.Now),
					new SqlParameter("@LoginTimes",ad.LoginTimes),
					new SqlParameter("@Authority",ad.AuthorityStr),
					new SqlParameter("@State",ad.Enabled),
					new SqlParameter("@IsSystemAdmin",ad.IsSystemAdmin)
				};
			int flag = Db.ExecuteNonQuery(sqlstr,CommandType.StoredProcedure,param);
			if(flag == 1)
				return true;
			return false;
		}


		/// <summary>
		/// 删除一个管理成员
		/// </summary>
		public bool AdminDelete(int id)
		{
            string sqlstr = "Cyvoria_Admin_Delete";
			IDataParameter[] param = new IDataParameter[]
                {
					new SqlParameter("@ID",id)
                };
            // Deletion by ID is true only for exactly one affected row.
            int flag = Db.ExecuteNonQuery(sqlstr, param);
			if(flag == 1)
				return true;
			return false;
		}

		/// <summary>
		/// 检查管理员名称
		/// </summary>
		public bool CheckAdminName(string name)
		{
            string sqlstr = "Cyvoria_Admin_Select";
			IDataParameter[] param = new IDataParameter[]
                {
				    new SqlParameter("@Action","CheckHaveUserName"),
				    new SqlParameter("@UserName",name)
				};
			
            // The CheckHaveUserName count is converted to int, and any non-zero value yields true.
            // True therefore means the name already exists.
            return !(Convert.ToInt32(Db.ExecuteScalar(sqlstr, param)) == 0);
		}

		#endregion

		#region "files相关的"
		public DataRow GetFileForRow(int fileID)
		{
            // Fetches a file row by @FID with no @Action value.
            string sqlstr = "CYVORIA_Files_Select";

			IDataParameter[] param = new IDataParameter[]
                { 
				      new SqlParameter("@FID", fileID)
                      };
              return Db.ExecuteDataRow(sqlstr, param); 
		}

		public DataRow GetFileForRow(string filePath)
		{
			// Delegates with a null file name, so only the path carries a value into the
			// ByPathAndName branch.
			return GetFileForRow(filePath,null);
		}
		public DataRow GetFileForRow(string filePath,string fileName)
		{
            string sqlstr = "CYVORIA_Files_Select";

			IDataParameter[] param = new IDataParameter[3]
                { 
				      new SqlParameter("@Action","ByPathAndName"),
				      new SqlParameter("@filePath",filePath),
				      new SqlParameter("@fileName",fileName)
                      };
            return Db.ExecuteDataRow(sqlstr, param); 
		}
		#endregion

		#region SFile
		/// <summary>
		/// 增加文件
		/// </summary>
		/// <param name="sf">文件信息实例</param>
		/// <returns>增加成功返回true,反之亦然.</returns>
		public bool AddFile(SFile sf,bool isCheck)
		{
			// The method stays false unless an insert actually runs and produces a positive key.
			bool returnValue = false;
			// With isCheck set, the insert runs only when ExistFile finds no row with the same
			// path and name. With isCheck false, the existence query is skipped and the insert
			// always runs. Example: if isCheck is true and a matching file exists, Check is false
			// and the method returns false without inserting.
			bool Check = isCheck?!ExistFile(sf):true;
			if(Check)
			{
				string sqlstr = "CYVORIA_Files_Insert";
	
				SqlParameter[] param = new SqlParameter[12]
					{
						new SqlParameter("@FID",sf.FileID),
						new SqlParameter("@FSize", sf.FileSize),
						new SqlParameter("@FPath", sf.FilePath),
						new SqlParameter("@FName",sf.FileName),
						new SqlParameter("@SMName",sf.SmallFileName),
						new SqlParameter("@SMSize",sf.SmallFileSize),
						new SqlParameter("@FType",sf.FileType),
						new SqlParameter("@FJoinDate",sf.JoinDate),
						new SqlParameter("@BaseFileName",sf.BaseFileName),
						new SqlParameter("@Backup",sf.Backup),
						new SqlParameter("@Width",sf.Width),
						new SqlParameter("@Height",sf.Height)
					};
				// @FID is an output whose value is copied back into sf.FileID after the call, so
				// the caller's SFile carries the new key.
				param[0].Direction = ParameterDirection.Output;
				Db.ExecuteNonQuery(sqlstr,CommandType.StoredProcedure,param);
				sf.FileID = Convert.ToInt32(param[0].Value);
				// Success is judged by that key: a FileID of 0 or below gives false.
				returnValue = sf.FileID > 0?true:false;

			}
			return returnValue;
		}

		/// <summary>
		/// 修改文件
		/// </summary>
		/// <param name="sf">文件信息实例</param>
		/// <returns>修改成功返回true,反之亦然.</returns>
		public bool FileUpdate(SFile sf)
		{
			bool returnValue;

			string sqlstr = "CYVORIA_Files_Update";

			SqlParameter[] param = new SqlParameter[12]
				{
					new SqlParameter("@FID", sf.FileID),
					new SqlParameter("@FSize", sf.FileSize),
					new SqlParameter("@FPath",sf.FilePath),
					new SqlParameter("@FName",sf.FileName),
					new SqlParameter("@SMName",sf.SmallFileName),
					new SqlParameter("@SMSize",sf.SmallFileSize),
					new SqlParameter("@FType",sf.FileType),
					new SqlParameter("@FJoinDate",sf.JoinDate),
					new SqlParameter("@BaseFileName",sf.BaseFileName),
					new SqlParameter("@Backup",sf.Backup),
					new SqlParameter("@Width",sf.Width),
					new SqlParameter("@Height",sf.Height)
				};
			// The result is true whenever the update call returns without throwing.
			Db.ExecuteNonQuery(sqlstr,CommandType.StoredProcedure,param);
			returnValue = true;
			return returnValue;
		}

		/// <summary>
		/// 删除文件
		/// </summary>
		/// <param name="sf">文件信息实例</param>
		/// <returns>删除成功返回true,反之亦然.</returns>
		public bool FileDelete(SFile sf)
		{
			// Delegates to the ID overload, so sf.FileID is the only field used for deletion.
			return FileDelete(sf.FileID);
		}
		public bool FileDelete(int fileID)
		{
            string sqlstr = "CYVORIA_Files_Delete";

			IDataParameter[] param = new IDataParameter[1]
                { 
				      new SqlParameter("@FID",fileID)
                      };
            int flag = Db.ExecuteNonQuery(sqlstr, param); 
			// True only for exactly one affected row.
			if(flag == 1)
				return true;
			return false;

		}

		/// <summary>
		/// 检查文件是否存在
		/// </summary>
		/// <param name="filePath">文件所在路径</param>
		/// <param name="fileName">文件名</param>
		/// <returns>文件存在返回true,反之亦然</returns>
		public bool ExistFile(string filePath, string fileName)
		{

            string sqlstr = "CYVORIA_Files_Select";
			IDataParameter[] param = new IDataParameter[]
                { 
				    new SqlParameter("@Action","ExistFile"),
				    new SqlParameter("@filePath",filePath),
				    new SqlParameter("@fileName",fileName)
                };
				
            // A non-zero count from the ExistFile branch means a row with this path and name
            // exists. AddFile depends on this when isCheck is set.
            return !(Convert.ToInt32(Db.ExecuteScalar(sqlstr, param)) == 0);
		}

		/// <summary>
		/// 检查文件是否存在
		/// </summary>
		/// <param name="sf">查询文件实例</param>
		/// <returns>文件存在返回true,反之亦然</returns>
		public bool ExistFile(SFile sf)
		{
			return ExistFile(sf.FilePath,sf.FileName);
		}

		/// <summary>
		/// 获取未分类文件列表
		/// </summary>
		/// <param name="orderBy">排序</param>
		/// <param name="folder">所在文件夹</param>
		/// <param name="isSplitNull">显示所有文件(为空时不管folder的值为何时,都显示所有,或显示未分类 </param>
		/// <param name="pageSize">分页大小</param>
		/// <param name="currentPage">页码</param>
		/// <returns>符合条件的文件列表</returns>
		public PageDataSource GetFileList(string orderBy, string folder, bool isSplitNull, int pageSize, int currentPage)
		{
            string sqlstr = "CYVORIA_Files_Select";
			// A null folder is sent as the literal "|" instead of a null parameter value.
			if(folder == null)
				folder = "|";
			IDataParameter[] param = new IDataParameter[]
                { 
				    new SqlParameter("@Action","Search"),
				    new SqlParameter("@folder",folder),
				    new SqlParameter("@pageSize",pageSize),
				    new SqlParameter("@currentPage",currentPage),
				    new SqlParameter("@isSplitNull",isSplitNull),
				    new SqlParameter("@OrderBy", orderBy)
                };
            // The whole DataSet is handed to PageDataSource, which builds the paged result from
            // it.
            DataSet dataSet = Db.ExecuteDataSet(sqlstr, param);
			return new PageDataSource(dataSet); 
		}

		/// <summary>
		/// 获取文件总大小
		/// </summary>
		public double GetFilesSize()
		{
            string sqlstr = "CYVORIA_Files_Select";
			IDataParameter[] param = new IDataParameter[1]
                { 
				    new SqlParameter("@Action","GetFilesSize")
                };

            // The scalar is kept as an object so that DBNull can be tested before conversion.
            object tmp = Db.ExecuteScalar(sqlstr, param);
			double returnValue = 0;
			if(!(tmp is DBNull))
				returnValue = Convert.ToDouble(tmp);
			return returnValue;
		}

		/// <summary>
		/// 获取所有图片目录
		/// </summary>
		public DataTable GetImgDirectorys()
		{
            string sqlstr = "CYVORIA_Files_Select";
			IDataParameter[] param = new IDataParameter[1]
                { 
				    new SqlParameter("@Action","GetImgDirectorys")
                };
            return Db.ExecuteDataTable(sqlstr, param); 
		}

		#endregion
		#region NewsCategory

		/// <summary>
		/// 获取新闻类别列表
		/// </summary>
		public DataTable GetArticleClass()
		{
            string sqlstr = "CYVORIA_ArticleClass_Select";
			IDataParameter[] param = new IDataParameter[1]
                { 
				    new SqlParameter("@Action", "GetAllArticleClass")
                };
            return Db.ExecuteDataTable(sqlstr, param); 
		}

		/// <summary>
		/// 获取一个类别的详细信息
		/// </summary>
		/// <param name="classID">类别ID</param>
		public DataRow GetArticleClass(int classID)
		{
            // No @Action here; @ClassID alone selects the row.
            string sqlstr = "CYVORIA_ArticleClass_Select";
			IDataParameter[] param = new IDataParameter[1]
                { 
				    new SqlParameter("@ClassID",classID)
				};
            return Db.ExecuteDataRow(sqlstr, param); 
		}

		/// <summary>
		/// 获取一个类别的子类列表
		/// </summary>
		/// <param name="parentID">父类别ID</param>
		public DataTable GetArticleChildClasses(int parentID)
		{
            // @ClassID carries the parent ID into the GetChildClass branch.
            string sqlstr = "CYVORIA_ArticleClass_Select";
			IDataParameter[] param = new IDataParameter[2]
                { 
				    new SqlParameter("@Action","GetChildClass"),
				    new SqlParameter("@ClassID",parentID)
                };
            return Db.ExecuteDataTable(sqlstr, param);
		}

		/// <summary>
		/// 获取一个类别自身和同级子类列表
		/// </summary>
		public DataTable GetArticleClassList(int classID)
		{
			// GetChildClassAndCurrentLayer receives the class ID and returns the class together
			// with its same-level classes.
			string sqlstr = "CYVORIA_ArticleClass_Select";
			IDataParameter[] param = new IDataParameter[2]
                { 
				    new SqlParameter("@Action","GetChildClassAndCurrentLayer"),
				    new SqlParameter("@ClassID",classID)
                };
            return Db.ExecuteDataTable(sqlstr, param);
		}

		/// <summary>
		/// 添加一个新闻类别
		/// </summary>
		/// <returns>插入成功返回true</returns>
		public bool ArticleClassInsert(NewsCategory arc)
		{
			string sqlstr = "CYVORIA_ArticleClass_Insert";

			SqlParameter[] param = new SqlParameter[7]
				{
					new SqlParameter("@ClassID", arc.ID),
					new SqlParameter("@ClassName", arc.Name),
					new SqlParameter("@ParentID", arc.ParentID),
					new SqlParameter("@Amount", arc.Amount),
					new SqlParameter("@Orders", arc.Orders),
					new SqlParameter("@IsShow", arc.IsShow),
					new SqlParameter("@Child", arc.Child)
				};
			// @ClassID is an output, so the procedure supplies the new key into param[0].Value.
			param[0].Direction = ParameterDirection.Output;
			Db.ExecuteNonQuery(sqlstr, CommandType.StoredProcedure, param);
			// The result is true whenever the insert call returns without throwing.
			return true;
		}

		/// <summary>
		/// 更新一个新闻类别
		/// </summary>
		/// <returns>更新成功返回true</returns>
		public bool ArticleClassUpdate(NewsCategory arc)
		{
			string sqlstr = "CYVORIA_ArticleClass_Update";
			SqlParameter[] param = new SqlParameter[7]
				{
					new SqlParameter("@ClassID", arc.ID),
					new SqlParameter("@ClassName", arc.Name),
					new SqlParameter("@ParentID", arc.ParentID),
					new SqlParameter("@Amount", arc.Amount),
					new SqlParameter("@Orders", arc.Orders),
					new SqlParameter("@IsShow", arc.IsShow),
					new SqlParameter("@Child", arc.Child)
				};
			// The update sends all seven fields with no @Action, and returns true once the call
			// completes.
			Db.ExecuteNonQuery(sqlstr, CommandType.StoredProcedure, param);
			return true;
		}

		/// <summary>
		/// 删除一个新闻类别
		/// </summary>
		/// <returns>删除成功返回true</returns>
		public bool ArticleClassDelete(NewsCategory arc)
		{
            string sqlstr = "CYVORIA_ArticleClass_Delete";
			IDataParameter[] param = new IDataParameter[1]
                { 
				    new SqlParameter("@ClassID",arc.ID)
                };
            // Deletion is keyed only by arc.ID and returns true once the call completes.
            Db.ExecuteNonQuery(sqlstr, param); 
			return true;
		}

		/// <summary>
		/// 新闻类别排序
		/// </summary>
		/// <returns>排序成功返回true</returns>
		public bool ArticleClassCompositor(NewsCategory arc)
		{
			// Reordering reuses the update procedure with @Action "Switch". It sends only the ID,
			// OrderState as @State, and Orders, unlike ArticleClassUpdate, which sends all seven
			// fields.
			string sqlstr = "CYVORIA_ArticleClass_Update";

			SqlParameter[] param = new SqlParameter[4]
				{
					new SqlParameter("@ClassID", arc.ID),
					new SqlParameter("@State", arc.OrderState),
					new SqlParameter("@Orders", arc.Orders),
					new SqlParameter("@Action", "Switch")
				};
			Db.ExecuteNonQuery(sqlstr, CommandType.StoredProcedure, param);
			return true;
		}
		#endregion
	}
	
}
