/*
 * Reads and writes rows of the Js_Orders table through SqliteHelper, and maps each row to and from
 * an OrdersInfo. Add inserts the order row first. It then turns each ShoppingInfo into an
 * OrdersItemInfo that carries the same OrderId and passes it to OrdersItem.Add. GetModel and both
 * GetList overloads convert reader rows through the shared InitData, so every select must return
 * the columns InitData reads by name. The paged methods first count matching rows with a filter,
 * then add ORDER BY and LIMIT to that same filter and pass the text to the string overload of
 * GetList. The class holds no state, and each call builds its own command text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Collections.Generic;

using TalleLor.DBUtility;
using TalleLor.Model;

namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:Orders
	/// </summary>
	public class Orders
	{
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string OrderId)
		{
			// The id is bound as a parameter rather than spliced into the text. A matching row
			// makes count(1) at least 1.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Js_Orders");
			strSql.Append(" where OrderId=@OrderId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.String,50)			};
			parameters[0].Value = OrderId;

			// count(1) always returns one row, so the scalar is a number even when nothing
			// matches, and 0 gives false.
			return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(),parameters)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(TalleLor.Model.OrdersInfo model,IList<ShoppingInfo> shoppingInfo)
		{
			// The column list, the placeholder list and the parameter array below each hold 35
			// entries in the same order. A new column needs an entry in all three, plus an index
			// assignment further down.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_Orders(");
			strSql.Append("OrderId,OrderDate,ConsigneeName,Province,ProvinceId,Address,PostCode,Phone,Moblie,PaymentGateway,PaymentName,CurrencyCode,CurrencyName,Shippingid,ShippingName,Freight,Email,PayCharge,Weight,CostPrice,Amount,UserId,Username,ShipOrderNumber,ShipName,AdjustedFreight,AdjustedPayCharge,AdjustedDiscount,Remark,VerifyCode,IsManagerCreated,OrderState,ShippingStatus,PaymentStatus,Total)");
			strSql.Append(" values (");
			strSql.Append("@OrderId,@OrderDate,@ConsigneeName,@Province,@ProvinceId,@Address,@PostCode,@Phone,@Moblie,@PaymentGateway,@PaymentName,@CurrencyCode,@CurrencyName,@Shippingid,@ShippingName,@Freight,@Email,@PayCharge,@Weight,@CostPrice,@Amount,@UserId,@Username,@ShipOrderNumber,@ShipName,@AdjustedFreight,@AdjustedPayCharge,@AdjustedDiscount,@Remark,@VerifyCode,@IsManagerCreated,@OrderState,@ShippingStatus,@PaymentStatus,@Total)");
			// SQLite binds these by name, but the assignments below address them by position.
			// Inserting an entry in the middle shifts every later index.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.String,50),
					new SQLiteParameter("@OrderDate", DbType.DateTime),
					new SQLiteParameter("@ConsigneeName", DbType.String,50),
					new SQLiteParameter("@Province", DbType.String,300),
					new SQLiteParameter("@ProvinceId", DbType.Int32,4),
					new SQLiteParameter("@Address", DbType.String,300),
					new SQLiteParameter("@PostCode", DbType.String,20),
					new SQLiteParameter("@Phone", DbType.String,50),
					new SQLiteParameter("@Moblie", DbType.String,50),
					new SQLiteParameter("@PaymentGateway", DbType.String,50),
					new SQLiteParameter("@PaymentName", DbType.String,100),
					new SQLiteParameter("@CurrencyCode", DbType.String,20),
					new SQLiteParameter("@CurrencyName", DbType.String,20),
					new SQLiteParameter("@Shippingid", DbType.Int32,4),
					new SQLiteParameter("@ShippingName", DbType.String,50),
					new SQLiteParameter("@Freight", DbType.Decimal,9),
					new SQLiteParameter("@Email", DbType.String,255),
					new SQLiteParameter("@PayCharge", DbType.Decimal,9),
					new SQLiteParameter("@Weight", DbType.Int32,4),
					new SQLiteParameter("@CostPrice", DbType.Decimal,9),
					new SQLiteParameter("@Amount", DbType.Decimal,9),
					new SQLiteParameter("@UserId", DbType.Int32,4),
					new SQLiteParameter("@Username", DbType.String,64),
					new SQLiteParameter("@ShipOrderNumber", DbType.String,50),
					new SQLiteParameter("@ShipName", DbType.String,50),
					new SQLiteParameter("@AdjustedFreight", DbType.Decimal),
					new SQLiteParameter("@AdjustedPayCharge", DbType.Decimal),
					new SQLiteParameter("@AdjustedDiscount", DbType.Decimal),
					new SQLiteParameter("@Remark", DbType.String,4000),
					new SQLiteParameter("@VerifyCode", DbType.String,1000),
					new SQLiteParameter("@IsManagerCreated", DbType.Boolean,1),
					new SQLiteParameter("@OrderState", DbType.Int32,4),
					new SQLiteParameter("@ShippingStatus", DbType.Int32,4),
					new SQLiteParameter("@PaymentStatus", DbType.Int32,4),
					new SQLiteParameter("@Total", DbType.Decimal)};
			// Each index must match the array above: index 0 is @OrderId and index 34 is @Total.
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.OrderDate;
			parameters[2].Value = model.ConsigneeName;
			parameters[3].Value = model.Province;
			parameters[4].Value = model.ProvinceId;
			parameters[5].Value = model.Address;
			parameters[6].Value = model.PostCode;
			parameters[7].Value = model.Phone;
			parameters[8].Value = model.Moblie;
			parameters[9].Value = model.PaymentGateway;
			parameters[10].Value = model.PaymentName;
			parameters[11].Value = model.CurrencyCode;
			parameters[12].Value = model.CurrencyName;
			parameters[13].Value = model.Shippingid;
			parameters[14].Value = model.ShippingName;
			parameters[15].Value = model.Freight;
			parameters[16].Value = model.Email;
			parameters[17].Value = model.PayCharge;
			parameters[18].Value = model.Weight;
			parameters[19].Value = model.CostPrice;
			parameters[20].Value = model.Amount;
			parameters[21].Value = model.UserId;
			parameters[22].Value = model.Username;
			parameters[23].Value = model.ShipOrderNumber;
			parameters[24].Value = model.ShipName;
			parameters[25].Value = model.AdjustedFreight;
			parameters[26].Value = model.AdjustedPayCharge;
			parameters[27].Value = model.AdjustedDiscount;
			parameters[28].Value = model.Remark;
			parameters[29].Value = model.VerifyCode;
			parameters[30].Value = model.IsManagerCreated;
			parameters[31].Value = model.OrderState;
			parameters[32].Value = model.ShippingStatus;
			parameters[33].Value = model.PaymentStatus;
			parameters[34].Value = model.Total;

			// The order row is written before any item row, and every item copies model.OrderId.
			// The model's OrderId must therefore be set before calling Add.
			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);

            //保存订单商品
            strSql = new StringBuilder();
            // One OrdersItem instance serves every line. An empty list writes only the order row,
            // and a null list throws at the foreach.
            OrdersItem ordersItem = new OrdersItem();
            foreach (ShoppingInfo info in shoppingInfo)
            {
                // Each cart entry becomes one item row. It is linked to the order by OrderId, and
                // it takes the order's date as JoinDate, so all lines of one order share that
                // timestamp.
                TalleLor.Model.OrdersItemInfo ordersItemInfo = new OrdersItemInfo();
                ordersItemInfo.OrderId = model.OrderId;
                ordersItemInfo.ProductId = info.Productid;
                ordersItemInfo.Number = info.Number;
                ordersItemInfo.ProductName = info.Name;
                ordersItemInfo.Supplier = info.Supplier;
                ordersItemInfo.Quantity = info.ProductCount;
                ordersItemInfo.Unit = info.Unit;
                ordersItemInfo.CostPrice = info.CostPrice;
                ordersItemInfo.MarketPrice = info.MarketPrice;
                ordersItemInfo.SalePrice = info.Saleprice;
                // The cast keeps only the whole part of a fractional weight, so 2.7 becomes 2.
                ordersItemInfo.Weight = (int)info.Weight;
                ordersItemInfo.Points = info.Points;
                ordersItemInfo.JoinDate = model.OrderDate;
                ordersItemInfo.Extent = info.Extend;
                ordersItem.Add(ordersItemInfo);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(TalleLor.Model.OrdersInfo model)
		{
			// Every column except OrderId is overwritten with the model's values, so fields left
			// at their defaults on the model replace stored data. The row count from
			// ExecuteNonQuery is discarded, so an OrderId that matches no row changes nothing and
			// the call still returns normally.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Js_Orders set ");
			strSql.Append("OrderDate=@OrderDate,");
			strSql.Append("ConsigneeName=@ConsigneeName,");
			strSql.Append("Province=@Province,");
			strSql.Append("ProvinceId=@ProvinceId,");
			strSql.Append("Address=@Address,");
			strSql.Append("PostCode=@PostCode,");
			strSql.Append("Phone=@Phone,");
			strSql.Append("Moblie=@Moblie,");
			strSql.Append("PaymentGateway=@PaymentGateway,");
			strSql.Append("PaymentName=@PaymentName,");
			strSql.Append("CurrencyCode=@CurrencyCode,");
			strSql.Append("CurrencyName=@CurrencyName,");
			strSql.Append("Shippingid=@Shippingid,");
			strSql.Append("ShippingName=@ShippingName,");
			strSql.Append("Freight=@Freight,");
			strSql.Append("Email=@Email,");
			strSql.Append("PayCharge=@PayCharge,");
			strSql.Append("Weight=@Weight,");
			strSql.Append("CostPrice=@CostPrice,");
			strSql.Append("Amount=@Amount,");
			strSql.Append("UserId=@UserId,");
			strSql.Append("Username=@Username,");
			strSql.Append("ShipOrderNumber=@ShipOrderNumber,");
			strSql.Append("ShipName=@ShipName,");
			strSql.Append("AdjustedFreight=@AdjustedFreight,");
			strSql.Append("AdjustedPayCharge=@AdjustedPayCharge,");
			strSql.Append("AdjustedDiscount=@AdjustedDiscount,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("VerifyCode=@VerifyCode,");
			strSql.Append("IsManagerCreated=@IsManagerCreated,");
			strSql.Append("OrderState=@OrderState,");
			strSql.Append("ShippingStatus=@ShippingStatus,");
			strSql.Append("PaymentStatus=@PaymentStatus,");
			strSql.Append("Total=@Total");
			strSql.Append(" where OrderId=@OrderId ");
			// This is the same layout as in Add. @OrderId appears only in the WHERE clause, so
			// this method cannot change an order's id.
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.String,50),
					new SQLiteParameter("@OrderDate", DbType.DateTime),
					new SQLiteParameter("@ConsigneeName", DbType.String,50),
					new SQLiteParameter("@Province", DbType.String,300),
					new SQLiteParameter("@ProvinceId", DbType.Int32,4),
					new SQLiteParameter("@Address", DbType.String,300),
					new SQLiteParameter("@PostCode", DbType.String,20),
					new SQLiteParameter("@Phone", DbType.String,50),
					new SQLiteParameter("@Moblie", DbType.String,50),
					new SQLiteParameter("@PaymentGateway", DbType.String,50),
					new SQLiteParameter("@PaymentName", DbType.String,100),
					new SQLiteParameter("@CurrencyCode", DbType.String,20),
					new SQLiteParameter("@CurrencyName", DbType.String,20),
					new SQLiteParameter("@Shippingid", DbType.Int32,4),
					new SQLiteParameter("@ShippingName", DbType.String,50),
					new SQLiteParameter("@Freight", DbType.Decimal,9),
					new SQLiteParameter("@Email", DbType.String,255),
					new SQLiteParameter("@PayCharge", DbType.Decimal,9),
					new SQLiteParameter("@Weight", DbType.Int32,4),
					new SQLiteParameter("@CostPrice", DbType.Decimal,9),
					new SQLiteParameter("@Amount", DbType.Decimal,9),
					new SQLiteParameter("@UserId", DbType.Int32,4),
					new SQLiteParameter("@Username", DbType.String,64),
					new SQLiteParameter("@ShipOrderNumber", DbType.String,50),
					new SQLiteParameter("@ShipName", DbType.String,50),
					new SQLiteParameter("@AdjustedFreight", DbType.Decimal),
					new SQLiteParameter("@AdjustedPayCharge", DbType.Decimal),
					new SQLiteParameter("@AdjustedDiscount", DbType.Decimal),
					new SQLiteParameter("@Remark", DbType.String,4000),
					new SQLiteParameter("@VerifyCode", DbType.String,1000),
					new SQLiteParameter("@IsManagerCreated", DbType.Boolean,1),
					new SQLiteParameter("@OrderState", DbType.Int32,4),
					new SQLiteParameter("@ShippingStatus", DbType.Int32,4),
					new SQLiteParameter("@PaymentStatus", DbType.Int32,4),
					new SQLiteParameter("@Total", DbType.Decimal)};
			// This uses the same index-to-field mapping as Add, and it must stay aligned with the
			// array above.
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.OrderDate;
			parameters[2].Value = model.ConsigneeName;
			parameters[3].Value = model.Province;
			parameters[4].Value = model.ProvinceId;
			parameters[5].Value = model.Address;
			parameters[6].Value = model.PostCode;
			parameters[7].Value = model.Phone;
			parameters[8].Value = model.Moblie;
			parameters[9].Value = model.PaymentGateway;
			parameters[10].Value = model.PaymentName;
			parameters[11].Value = model.CurrencyCode;
			parameters[12].Value = model.CurrencyName;
			parameters[13].Value = model.Shippingid;
			parameters[14].Value = model.ShippingName;
			parameters[15].Value = model.Freight;
			parameters[16].Value = model.Email;
			parameters[17].Value = model.PayCharge;
			parameters[18].Value = model.Weight;
			parameters[19].Value = model.CostPrice;
			parameters[20].Value = model.Amount;
			parameters[21].Value = model.UserId;
			parameters[22].Value = model.Username;
			parameters[23].Value = model.ShipOrderNumber;
			parameters[24].Value = model.ShipName;
			parameters[25].Value = model.AdjustedFreight;
			parameters[26].Value = model.AdjustedPayCharge;
			parameters[27].Value = model.AdjustedDiscount;
			parameters[28].Value = model.Remark;
			parameters[29].Value = model.VerifyCode;
			parameters[30].Value = model.IsManagerCreated;
			parameters[31].Value = model.OrderState;
			parameters[32].Value = model.ShippingStatus;
			parameters[33].Value = model.PaymentStatus;
			parameters[34].Value = model.Total;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string OrderId)
		{
			
			// Only the Js_Orders row is removed here. This method issues no statement against the
			// item rows written by Add.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_Orders ");
			strSql.Append(" where OrderId=@OrderId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.String,50)			};
			parameters[0].Value = OrderId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TalleLor.Model.OrdersInfo GetModel(string OrderId)
        {

            // The column list matches the names InitData reads, and a column missing here would
            // make InitData throw when it looks that name up.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  OrderId,OrderDate,ConsigneeName,Province,ProvinceId,Address,PostCode,Phone,Moblie,PaymentGateway,PaymentName,CurrencyCode,CurrencyName,Shippingid,ShippingName,Freight,Email,PayCharge,Weight,CostPrice,Amount,UserId,Username,ShipOrderNumber,ShipName,AdjustedFreight,AdjustedPayCharge,AdjustedDiscount,Remark,VerifyCode,IsManagerCreated,OrderState,ShippingStatus,PaymentStatus,Total from Js_Orders ");
            strSql.Append(" where OrderId=@OrderId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.String,50)			};
            parameters[0].Value = OrderId;

            // When no row matches, this freshly built OrdersInfo is returned instead of null.
            // Callers cannot detect absence with a null check; Exists answers that.
            TalleLor.Model.OrdersInfo model = new TalleLor.Model.OrdersInfo();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // Only the first row is read, so the lookup relies on OrderId identifying one
                // order.
                if (sdr.Read())
                {
                    // Returning from inside the using block still disposes the reader.
                    return InitData(sdr);
                }
            }
            return model;
        }

        /// <summary>
        /// InitData builds an OrdersInfo from the reader's current row, reading each column by
        /// name. Every value goes through ToString, and a database NULL yields an empty string.
        /// Text fields therefore receive "" for NULL, while numeric, date and flag fields skip
        /// parsing and keep the model's default values.
        /// </summary>
        private OrdersInfo InitData(SQLiteDataReader sdr)
        {
            OrdersInfo model = new OrdersInfo();
            model.OrderId = sdr["OrderId"].ToString();
            if (sdr["OrderDate"].ToString() != "")
            {
                // The date is parsed from its text form under the current culture, so the stored
                // text must be in a form that culture accepts.
                model.OrderDate = DateTime.Parse(sdr["OrderDate"].ToString());
            }
            model.ConsigneeName = sdr["ConsigneeName"].ToString();
            model.Province = sdr["Province"].ToString();
            if (sdr["ProvinceId"].ToString() != "")
            {
                model.ProvinceId = int.Parse(sdr["ProvinceId"].ToString());
            }
            model.Address = sdr["Address"].ToString();
            model.PostCode = sdr["PostCode"].ToString();
            model.Phone = sdr["Phone"].ToString();
            model.Moblie = sdr["Moblie"].ToString();
            model.PaymentGateway = sdr["PaymentGateway"].ToString();
            model.PaymentName = sdr["PaymentName"].ToString();
            model.CurrencyCode = sdr["CurrencyCode"].ToString();
            model.CurrencyName = sdr["CurrencyName"].ToString();
            if (sdr["Shippingid"].ToString() != "")
            {
                model.Shippingid = int.Parse(sdr["Shippingid"].ToString());
            }
            model.ShippingName = sdr["ShippingName"].ToString();
            if (sdr["Freight"].ToString() != "")
            {
                // Decimals are parsed from text as well. For example, "12.50" becomes 12.50 under
                // a culture whose decimal separator is a dot.
                model.Freight = decimal.Parse(sdr["Freight"].ToString());
            }
            model.Email = sdr["Email"].ToString();
            if (sdr["PayCharge"].ToString() != "")
            {
                model.PayCharge = decimal.Parse(sdr["PayCharge"].ToString());
            }
            if (sdr["Weight"].ToString() != "")
            {
                model.Weight = int.Parse(sdr["Weight"].ToString());
            }
            if (sdr["CostPrice"].ToString() != "")
            {
                model.CostPrice = decimal.Parse(sdr["CostPrice"].ToString());
            }
            if (sdr["Amount"].ToString() != "")
            {
                model.Amount = decimal.Parse(sdr["Amount"].ToString());
            }
            if (sdr["UserId"].ToString() != "")
            {
                model.UserId = int.Parse(sdr["UserId"].ToString());
            }
            model.Username = sdr["Username"].ToString();
            model.ShipOrderNumber = sdr["ShipOrderNumber"].ToString();
            model.ShipName = sdr["ShipName"].ToString();
            if (sdr["AdjustedFreight"].ToString() != "")
            {
                model.AdjustedFreight = decimal.Parse(sdr["AdjustedFreight"].ToString());
            }
            if (sdr["AdjustedPayCharge"].ToString() != "")
            {
                model.AdjustedPayCharge = decimal.Parse(sdr["AdjustedPayCharge"].ToString());
            }
            if (sdr["AdjustedDiscount"].ToString() != "")
            {
                model.AdjustedDiscount = decimal.Parse(sdr["AdjustedDiscount"].ToString());
            }
            model.Remark = sdr["Remark"].ToString();
            model.VerifyCode = sdr["VerifyCode"].ToString();
            if (sdr["IsManagerCreated"].ToString() != "")
            {
                // A boolean column reads back as "True" or "False", hence the lowercase
                // comparison. "1" and "true" in any case give true, while "0", "False" or any
                // other text give false.
                if ((sdr["IsManagerCreated"].ToString() == "1") || (sdr["IsManagerCreated"].ToString().ToLower() == "true"))
                {
                    model.IsManagerCreated = true;
                }
                else
                {
                    model.IsManagerCreated = false;
                }
            }
            if (sdr["OrderState"].ToString() != "")
            {
                model.OrderState = int.Parse(sdr["OrderState"].ToString());
            }
            if (sdr["ShippingStatus"].ToString() != "")
            {
                model.ShippingStatus = int.Parse(sdr["ShippingStatus"].ToString());
            }
            if (sdr["PaymentStatus"].ToString() != "")
            {
                model.PaymentStatus = int.Parse(sdr["PaymentStatus"].ToString());
            }
            if (sdr["Total"].ToString() != "")
            {
                model.Total = decimal.Parse(sdr["Total"].ToString());
            }
            
            return model;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<OrdersInfo> GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select OrderId,OrderDate,ConsigneeName,Province,ProvinceId,Address,PostCode,Phone,Moblie,PaymentGateway,PaymentName,CurrencyCode,CurrencyName,Shippingid,ShippingName,Freight,Email,PayCharge,Weight,CostPrice,Amount,UserId,Username,ShipOrderNumber,ShipName,AdjustedFreight,AdjustedPayCharge,AdjustedDiscount,Remark,VerifyCode,IsManagerCreated,OrderState,ShippingStatus,PaymentStatus,Total ");
            strSql.Append(" FROM Js_Orders");
            // strWhere is appended verbatim right after the table name, so it must start with a
            // space and its own WHERE or ORDER BY keyword. An empty string falls back to
            // newest-first order. A null string passes this test, adds nothing, and leaves the
            // rows unordered.
            if (strWhere != "")
            {
                strSql.Append(strWhere);
            }
            else
            {
                strSql.Append(" Order by OrderDate desc");
            }
            IList<OrdersInfo> infos = new List<OrdersInfo>();
            // No parameters are passed here, so every filter value must already be part of the
            // command text.
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (sdr.Read())
                {
                    infos.Add(InitData(sdr));
                }
            }
            return infos;
        }
        /// <summary>
        /// 管理员获取订单列表
        /// </summary>
        public IList<OrdersInfo> GetList(string key, int orderState, int payState, int page, int pageSize, ref int recordCount)
        {
            // The constant "1=1" lets each optional filter below be added with " and ...",
            // whichever filters are present.
            string selWhere = " Where 1=1 ";
            if (key != "")
            {
                // Doubling each apostrophe keeps it inside the quoted LIKE literal, so O'Neil
                // becomes O''Neil. A null key passes the != "" test and becomes "", giving like
                // '%%', which matches every non-null OrderId and ConsigneeName.
                string safeKey = (key ?? "").Replace("'", "''");
                selWhere += " and (" + "OrderId" + " like '%" + safeKey + "%'" + " or " + "ConsigneeName" + " like '%" + safeKey + "%')";
            }
            // A value of -1 means no filter on that status. Any other value is appended as an
            // integer comparison.
            if (orderState != -1)
                selWhere += " and OrderState=" + orderState;
            if (payState != -1)
                selWhere += " and PaymentStatus=" + payState;
            // The count uses the filter before ORDER BY and LIMIT are added, so recordCount is the
            // total across all pages. It is set through ref before the page itself is fetched.
            recordCount = Convert.ToInt32(SqliteHelper.ExecuteScalar("Select count(OrderId) From Js_Orders " + selWhere));
            selWhere += " Order by OrderDate desc " ;
            // SQLite's "limit offset,count" form is used with a 1-based page number. For page 3
            // and pageSize 20 this gives "limit 40,20", which returns matches 41 to 60.
            selWhere += " limit " + pageSize * (page - 1) + "," + pageSize;
            return GetList(selWhere);
        }

        /// <summary>
        /// 获取用户的所有订单记录
        /// </summary>
        public IList<OrdersInfo> GetListByUserId(int userId)
        {
            // userId is an int, so only its digits enter the command text. The tail supplies its
            // own ordering, which replaces GetList's default.
            return GetList(" Where UserId=" + userId + " Order by OrderDate desc");
        }
        /// <summary>
        /// 获取用户订单分页列表
        /// </summary>
        public IList<OrdersInfo> GetListByUserId(int userId, int page, int pageSize, ref int recordCount)
        {
            // This follows the same count-then-page order as the admin overload but filters on
            // UserId alone. For page 1 and pageSize 10, the tail becomes " Where UserId=7 Order by
            // OrderDate desc limit 0,10" for user 7.
            string selWhere = " Where UserId=" + userId;
            recordCount = Convert.ToInt32(SqliteHelper.ExecuteScalar("Select count(OrderId) From Js_Orders " + selWhere));
            selWhere += " Order by OrderDate desc limit " + pageSize * (page - 1) + "," + pageSize;
            return GetList(selWhere);
        }
		#endregion  BasicMethod
	}
}
