/*
 * Reads and writes order line rows in the SQLite table Js_OrdersItem, mapping each row to an
 * OrdersItemInfo model through SqliteHelper. SQL is assembled with StringBuilder and filled with
 * named parameters; GetList is the exception, because it appends a clause that the caller supplies
 * as text. InitData is the one place where a reader row becomes a model, and GetModel and GetList
 * both use it; it copes with NULL numeric and date columns by leaving the model's defaults in
 * place. GetListByOrdersId narrows GetList to the items of one order by building that clause from
 * an order id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Collections.Generic;
using TalleLor.Model;
using TalleLor.DBUtility;
namespace TalleLor.DAL
{
	/// <summary>
	/// 数据访问类:Js_OrdersItem
	/// </summary>
	public class OrdersItem
	{
		public OrdersItem()
		{}
		#region  BasicMethod



		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int OrderItemId)
		{
			// A count above zero means a row with this OrderItemId exists; Convert.ToInt32 turns
			// the scalar into an int before the comparison.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Js_OrdersItem");
			strSql.Append(" where OrderItemId=@OrderItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderItemId", DbType.Int32,4)			};
			parameters[0].Value = OrderItemId;

			return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(),parameters)) > 0;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TalleLor.Model.OrdersItemInfo model)
		{
			// OrderItemId is not in the column list, so the table supplies it, and the result is
			// SqliteHelper.ExecuteNonQuery's return value, not the new id. OrderId is bound as a
			// string, which matches the quoted comparison in GetListByOrdersId.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Js_OrdersItem(");
			strSql.Append("OrderId,ProductId,Number,Supplier,ProductName,Quantity,ShipmentQuantity,AuctionType,Unit,CostPrice,MarketPrice,SalePrice,Remark,Weight,Points,JoinDate,Extent)");
			strSql.Append(" values (");
			strSql.Append("@OrderId,@ProductId,@Number,@Supplier,@ProductName,@Quantity,@ShipmentQuantity,@AuctionType,@Unit,@CostPrice,@MarketPrice,@SalePrice,@Remark,@Weight,@Points,@JoinDate,@Extent)");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderId", DbType.String,50),
					new SQLiteParameter("@ProductId", DbType.Int32,4),
					new SQLiteParameter("@Number", DbType.String,50),
					new SQLiteParameter("@Supplier", DbType.Int32,4),
					new SQLiteParameter("@ProductName", DbType.String,200),
					new SQLiteParameter("@Quantity", DbType.Int32,4),
					new SQLiteParameter("@ShipmentQuantity", DbType.Int32,4),
					new SQLiteParameter("@AuctionType", DbType.Int32,4),
					new SQLiteParameter("@Unit", DbType.String,50),
					new SQLiteParameter("@CostPrice", DbType.Decimal,9),
					new SQLiteParameter("@MarketPrice", DbType.Decimal,9),
					new SQLiteParameter("@SalePrice", DbType.Decimal,9),
					new SQLiteParameter("@Remark", DbType.String,4000),
					new SQLiteParameter("@Weight", DbType.Int32,4),
					new SQLiteParameter("@Points", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime),
					new SQLiteParameter("@Extent", DbType.String,400)};
			// The array indexes here follow the parameter order above one for one; adding a column
			// means adding it to the SQL, the array and this list together.
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.ProductId;
			parameters[2].Value = model.Number;
			parameters[3].Value = model.Supplier;
			parameters[4].Value = model.ProductName;
			parameters[5].Value = model.Quantity;
			parameters[6].Value = model.ShipmentQuantity;
			parameters[7].Value = model.AuctionType;
			parameters[8].Value = model.Unit;
			parameters[9].Value = model.CostPrice;
			parameters[10].Value = model.MarketPrice;
			parameters[11].Value = model.SalePrice;
			parameters[12].Value = model.Remark;
			parameters[13].Value = model.Weight;
			parameters[14].Value = model.Points;
			parameters[15].Value = model.JoinDate;
			parameters[16].Value = model.Extent;

			return SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		} 

        public void Add(string productids, string ordersId)
        {
            StringBuilder strSql = new StringBuilder();
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(TalleLor.Model.OrdersItemInfo model)
        {
            // Every column is written. A model read through GetModel, changed and passed back
            // keeps its other values, but a model built from scratch overwrites them with its
            // defaults.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Js_OrdersItem set ");
            strSql.Append("OrderId=@OrderId,");
            strSql.Append("ProductId=@ProductId,");
            strSql.Append("Number=@Number,");
            strSql.Append("Supplier=@Supplier,");
            strSql.Append("ProductName=@ProductName,");
            strSql.Append("Quantity=@Quantity,");
            strSql.Append("ShipmentQuantity=@ShipmentQuantity,");
            strSql.Append("AuctionType=@AuctionType,");
            strSql.Append("Unit=@Unit,");
            strSql.Append("CostPrice=@CostPrice,");
            strSql.Append("MarketPrice=@MarketPrice,");
            strSql.Append("SalePrice=@SalePrice,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("Weight=@Weight,");
            strSql.Append("Points=@Points,");
            strSql.Append("JoinDate=@JoinDate,");
            strSql.Append("Extent=@Extent");
            strSql.Append(" where OrderItemId=@OrderItemId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderItemId", DbType.Int32,4),
					new SQLiteParameter("@OrderId", DbType.String,50),
					new SQLiteParameter("@ProductId", DbType.Int32,4),
					new SQLiteParameter("@Number", DbType.String,50),
					new SQLiteParameter("@Supplier", DbType.Int32,4),
					new SQLiteParameter("@ProductName", DbType.String,200),
					new SQLiteParameter("@Quantity", DbType.Int32,4),
					new SQLiteParameter("@ShipmentQuantity", DbType.Int32,4),
					new SQLiteParameter("@AuctionType", DbType.Int32,4),
					new SQLiteParameter("@Unit", DbType.String,50),
					new SQLiteParameter("@CostPrice", DbType.Decimal,9),
					new SQLiteParameter("@MarketPrice", DbType.Decimal,9),
					new SQLiteParameter("@SalePrice", DbType.Decimal,9),
					new SQLiteParameter("@Remark", DbType.String,4000),
					new SQLiteParameter("@Weight", DbType.Int32,4),
					new SQLiteParameter("@Points", DbType.Int32,4),
					new SQLiteParameter("@JoinDate", DbType.DateTime),
					new SQLiteParameter("@Extent", DbType.String,400)};
            // Index 0 is the key used in the WHERE clause, so every other assignment is shifted by
            // one compared with Add.
            parameters[0].Value = model.OrderItemId;
            parameters[1].Value = model.OrderId;
            parameters[2].Value = model.ProductId;
            parameters[3].Value = model.Number;
            parameters[4].Value = model.Supplier;
            parameters[5].Value = model.ProductName;
            parameters[6].Value = model.Quantity;
            parameters[7].Value = model.ShipmentQuantity;
            parameters[8].Value = model.AuctionType;
            parameters[9].Value = model.Unit;
            parameters[10].Value = model.CostPrice;
            parameters[11].Value = model.MarketPrice;
            parameters[12].Value = model.SalePrice;
            parameters[13].Value = model.Remark;
            parameters[14].Value = model.Weight;
            parameters[15].Value = model.Points;
            parameters[16].Value = model.JoinDate;
            parameters[17].Value = model.Extent;

            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        } 
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int OrderItemId)
		{
			
			// Removes the rows whose OrderItemId equals the argument. The return value of
			// ExecuteNonQuery is discarded, so callers get no sign of whether a row was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Js_OrdersItem ");
			strSql.Append(" where OrderItemId=@OrderItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderItemId", DbType.Int32,4)			};
			parameters[0].Value = OrderItemId;

			SqliteHelper.ExecuteNonQuery(strSql.ToString(),parameters);
		} 



		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TalleLor.Model.OrdersItemInfo GetModel(int OrderItemId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select   OrderItemId,OrderId,ProductId,Number,Supplier,ProductName,Quantity,ShipmentQuantity,AuctionType,Unit,CostPrice,MarketPrice,SalePrice,Remark,Weight,Points,JoinDate,Extent from Js_OrdersItem ");
            strSql.Append(" where OrderItemId=@OrderItemId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@OrderItemId", DbType.Int32,4)			};
			parameters[0].Value = OrderItemId;

            // If no row matches, this blank model is returned rather than null, so callers must
            // detect a miss from its field values, not with a null check.
            TalleLor.Model.OrdersItemInfo model = new TalleLor.Model.OrdersItemInfo();
			using (SQLiteDataReader sdr=SqliteHelper.ExecuteReader(strSql.ToString(),parameters))
			{
                if (sdr.Read())
                    model = InitData(sdr);
			}
            return model;
		}

        /// <summary>
        /// A NULL column reads back as DBNull, whose ToString is an empty string. Numeric and date
        /// fields are parsed only when that string is non-empty, so NULLs leave the model's own
        /// defaults in place. Text columns are copied as they are, so NULL text becomes an empty
        /// string.
        /// </summary>
        private TalleLor.Model.OrdersItemInfo InitData(SQLiteDataReader sdr)
        {
            TalleLor.Model.OrdersItemInfo model = new TalleLor.Model.OrdersItemInfo();
            if (sdr["OrderItemId"].ToString() != "")
            {
                model.OrderItemId = int.Parse(sdr["OrderItemId"].ToString());
            }
            model.OrderId = sdr["OrderId"].ToString();
            if (sdr["ProductId"].ToString() != "")
            {
                model.ProductId = int.Parse(sdr["ProductId"].ToString());
            }
            model.Number = sdr["Number"].ToString();
            if (sdr["Supplier"].ToString() != "")
            {
                model.Supplier = int.Parse(sdr["Supplier"].ToString());
            }
            model.ProductName = sdr["ProductName"].ToString();
            if (sdr["Quantity"].ToString() != "")
            {
                model.Quantity = int.Parse(sdr["Quantity"].ToString());
            }
            if (sdr["ShipmentQuantity"].ToString() != "")
            {
                model.ShipmentQuantity = int.Parse(sdr["ShipmentQuantity"].ToString());
            }
            if (sdr["AuctionType"].ToString() != "")
            {
                model.AuctionType = int.Parse(sdr["AuctionType"].ToString());
            }
            model.Unit = sdr["Unit"].ToString();
            if (sdr["CostPrice"].ToString() != "")
            {
                model.CostPrice = decimal.Parse(sdr["CostPrice"].ToString());
            }
            if (sdr["MarketPrice"].ToString() != "")
            {
                model.MarketPrice = decimal.Parse(sdr["MarketPrice"].ToString());
            }
            if (sdr["SalePrice"].ToString() != "")
            {
                model.SalePrice = decimal.Parse(sdr["SalePrice"].ToString());
            }
            model.Remark = sdr["Remark"].ToString();
            if (sdr["Weight"].ToString() != "")
            {
                model.Weight = int.Parse(sdr["Weight"].ToString());
            }
            if (sdr["Points"].ToString() != "")
            {
                model.Points = int.Parse(sdr["Points"].ToString());
            }
            if (sdr["JoinDate"].ToString() != "")
            {
                model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            }
            model.Extent = sdr["Extent"].ToString();
            return model;
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TalleLor.Model.OrdersItemInfo> GetList(string strWhere)
		{
			// strWhere is appended verbatim after " FROM Js_OrdersItem ", so it must start with
			// its own keyword, such as WHERE or ORDER BY. An empty string adds nothing and returns
			// all rows, with no ORDER BY.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select OrderItemId,OrderId,ProductId,Number,Supplier,ProductName,Quantity,ShipmentQuantity,AuctionType,Unit,CostPrice,MarketPrice,SalePrice,Remark,Weight,Points,JoinDate,Extent");
			strSql.Append(" FROM Js_OrdersItem ");
			if(strWhere!="")
			{
				strSql.Append(strWhere);
			}
            IList<TalleLor.Model.OrdersItemInfo> list = new List<TalleLor.Model.OrdersItemInfo>();
			// Each row is mapped by the same InitData that GetModel uses, so the list and the
			// single-row read agree field for field.
			using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
			{
				while (sdr.Read())
                    list.Add(InitData(sdr));
			}
            return list;
		}

        public IList<TalleLor.Model.OrdersItemInfo> GetListByOrdersId(string ordersId)
        {
            // The id is embedded as a quoted literal: null becomes an empty id, and each single
            // quote is doubled so it stays inside the literal. Example: A'7 gives the clause Where
            // OrderId='A''7', which GetList appends after FROM Js_OrdersItem.
            return GetList(" Where OrderId='"+(ordersId ?? "").Replace("'", "''")+"'");
        }
		#endregion  BasicMethod
	}
}
