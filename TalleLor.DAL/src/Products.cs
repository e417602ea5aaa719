/*
 * Reads and writes rows of the Js_Products table in SQLite and maps them to ProductsInfo objects.
 * Single-row operations (Exists, Add, Update, Delete, GetModel) bind named SQLiteParameter values.
 * The batch, status and list queries build SQL text: id lists pass through SafeIds, search text
 * through SafeText, and numeric values are concatenated directly. Every read funnels through
 * GetList(string), which appends a caller-built where/order/limit tail to one fixed column list
 * and turns each row into a model with InitData. The class holds no state, so calls can come in
 * any order; each method runs its own SqliteHelper call.
 */
using TalleLor.DBUtility;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.DAL
{
    /// <summary>
    /// 商品表
    /// </summary>
    public class Products
    {
        #region 增删改查
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ProductId)
        {
            // Counts the matching rows rather than fetching one, so the scalar is 0 or 1 when
            // ProductId is the key, and any positive count means the product exists.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Js_Products");
            strSql.Append(" where ProductId=@ProductId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ProductId", DbType.Int32,4)			};
			parameters[0].Value = ProductId;

            return Convert.ToInt32(SqliteHelper.ExecuteScalar(strSql.ToString(), parameters)) > 0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TalleLor.Model.ProductsInfo model)
        {
            // The column list, the value placeholders and the parameter array must name the same
            // 33 fields; ProductId is left out so the database supplies it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Js_Products(");
            strSql.Append("CategoryId,BrandId,Supplier,Number,Name,SmallImg,BigImg,ShortIntroduce,Introduce,Unit,Weight,Point,ProductType,ReleaseType,Keywords,Description,Lowest,Highest,Recommend,Latest,SpecialOffer,Hotsale,Shelve,Discount,CostPrice,MarketPrice,SalePrice,Stocks,StartTime,EndTime,Views,Grade,JoinDate)");
            strSql.Append(" values (");
            strSql.Append("@CategoryId,@BrandId,@Supplier,@Number,@Name,@SmallImg,@BigImg,@ShortIntroduce,@Introduce,@Unit,@Weight,@Point,@ProductType,@ReleaseType,@Keywords,@Description,@Lowest,@Highest,@Recommend,@Latest,@SpecialOffer,@Hotsale,@Shelve,@Discount,@CostPrice,@MarketPrice,@SalePrice,@Stocks,@StartTime,@EndTime,@Views,@Grade,@JoinDate)");
            // Parameters bind by name, so the array order only has to agree with the index
            // assignments below, not with the column order in the SQL text.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@CategoryId", DbType.Int32,4),
					new SQLiteParameter("@BrandId", DbType.Int32,4),
					new SQLiteParameter("@Supplier", DbType.Int32,4),
					new SQLiteParameter("@Number", DbType.String,100),
					new SQLiteParameter("@Name", DbType.String,200),
					new SQLiteParameter("@SmallImg", DbType.String),
					new SQLiteParameter("@BigImg", DbType.String,1000),
					new SQLiteParameter("@ShortIntroduce", DbType.String,500),
					new SQLiteParameter("@Introduce", DbType.String),
					new SQLiteParameter("@Unit", DbType.String,50),
					new SQLiteParameter("@Weight", DbType.Decimal,9),
					new SQLiteParameter("@Point", DbType.Int32,4),
					new SQLiteParameter("@ProductType", DbType.Int32,4),
					new SQLiteParameter("@ReleaseType", DbType.Int32,4),
					new SQLiteParameter("@Keywords", DbType.String,100),
					new SQLiteParameter("@Description", DbType.String,200),
					new SQLiteParameter("@Lowest", DbType.Int32,4),
					new SQLiteParameter("@Highest", DbType.Int32,4),
					new SQLiteParameter("@Recommend", DbType.Byte,1),
					new SQLiteParameter("@Latest", DbType.Byte,1),
					new SQLiteParameter("@SpecialOffer", DbType.Byte,1),
					new SQLiteParameter("@Hotsale", DbType.Byte,1),
					new SQLiteParameter("@Shelve", DbType.Byte,1),
					new SQLiteParameter("@Discount", DbType.Byte,1),
					new SQLiteParameter("@CostPrice", DbType.Decimal,9),
					new SQLiteParameter("@MarketPrice", DbType.Decimal,9),
					new SQLiteParameter("@SalePrice", DbType.Decimal,9),
					new SQLiteParameter("@Stocks", DbType.Int32,4),
					new SQLiteParameter("@StartTime", DbType.DateTime),
					new SQLiteParameter("@EndTime", DbType.DateTime),
					new SQLiteParameter("@Views", DbType.Int32,4),
					new SQLiteParameter("@Grade", DbType.Decimal,9),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
            // Each index here must point at the parameter of the same name in the array above;
            // inserting or removing a parameter shifts every later index.
            parameters[0].Value = model.CategoryId;
            parameters[1].Value = model.BrandId;
            parameters[2].Value = model.Supplier;
            parameters[3].Value = model.Number;
            parameters[4].Value = model.Name;
            parameters[5].Value = model.SmallImg;
            parameters[6].Value = model.BigImg;
            parameters[7].Value = model.ShortIntroduce;
            parameters[8].Value = model.Introduce;
            parameters[9].Value = model.Unit;
            parameters[10].Value = model.Weight;
            parameters[11].Value = model.Point;
            parameters[12].Value = model.ProductType;
            parameters[13].Value = model.ReleaseType;
            parameters[14].Value = model.Keywords;
            parameters[15].Value = model.Description;
            parameters[16].Value = model.Lowest;
            parameters[17].Value = model.Highest;
            parameters[18].Value = model.Recommend;
            parameters[19].Value = model.Latest;
            parameters[20].Value = model.SpecialOffer;
            parameters[21].Value = model.Hotsale;
            parameters[22].Value = model.Shelve;
            parameters[23].Value = model.Discount;
            parameters[24].Value = model.CostPrice;
            parameters[25].Value = model.MarketPrice;
            parameters[26].Value = model.SalePrice;
            parameters[27].Value = model.Stocks;
            parameters[28].Value = model.StartTime;
            parameters[29].Value = model.EndTime;
            parameters[30].Value = model.Views;
            parameters[31].Value = model.Grade;
            parameters[32].Value = model.JoinDate;
			
				// Returns whatever SqliteHelper.ExecuteNonQuery reports for the insert; the new
				// ProductId is not read back here.
				return SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(TalleLor.Model.ProductsInfo model)
        {
            // Overwrites every column of the row, so the caller should pass a fully loaded model,
            // for example one from GetModel, or any unset field is written with its default value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Js_Products set ");
            strSql.Append("CategoryId=@CategoryId,");
            strSql.Append("BrandId=@BrandId,");
            strSql.Append("Supplier=@Supplier,");
            strSql.Append("Number=@Number,");
            strSql.Append("Name=@Name,");
            strSql.Append("SmallImg=@SmallImg,");
            strSql.Append("BigImg=@BigImg,");
            strSql.Append("ShortIntroduce=@ShortIntroduce,");
            strSql.Append("Introduce=@Introduce,");
            strSql.Append("Unit=@Unit,");
            strSql.Append("Weight=@Weight,");
            strSql.Append("Point=@Point,");
            strSql.Append("ProductType=@ProductType,");
            strSql.Append("ReleaseType=@ReleaseType,");
            strSql.Append("Keywords=@Keywords,");
            strSql.Append("Description=@Description,");
            strSql.Append("Lowest=@Lowest,");
            strSql.Append("Highest=@Highest,");
            strSql.Append("Recommend=@Recommend,");
            strSql.Append("Latest=@Latest,");
            strSql.Append("SpecialOffer=@SpecialOffer,");
            strSql.Append("Hotsale=@Hotsale,");
            strSql.Append("Shelve=@Shelve,");
            strSql.Append("Discount=@Discount,");
            strSql.Append("CostPrice=@CostPrice,");
            strSql.Append("MarketPrice=@MarketPrice,");
            strSql.Append("SalePrice=@SalePrice,");
            strSql.Append("Stocks=@Stocks,");
            strSql.Append("StartTime=@StartTime,");
            strSql.Append("EndTime=@EndTime,");
            strSql.Append("Views=@Views,");
            strSql.Append("Grade=@Grade,");
            strSql.Append("JoinDate=@JoinDate");
            strSql.Append(" where ProductId=@ProductId ");
            // ProductId sits at index 0 here although it is last in the SQL text; binding is by
            // name, so this works as long as indices and names stay paired.
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ProductId", DbType.Int32,4),
					new SQLiteParameter("@CategoryId", DbType.Int32,4),
					new SQLiteParameter("@BrandId", DbType.Int32,4),
					new SQLiteParameter("@Supplier", DbType.Int32,4),
					new SQLiteParameter("@Number", DbType.String,100),
					new SQLiteParameter("@Name", DbType.String,200),
					new SQLiteParameter("@SmallImg", DbType.String),
					new SQLiteParameter("@BigImg", DbType.String,1000),
					new SQLiteParameter("@ShortIntroduce", DbType.String,500),
					new SQLiteParameter("@Introduce", DbType.String),
					new SQLiteParameter("@Unit", DbType.String,50),
					new SQLiteParameter("@Weight", DbType.Decimal,9),
					new SQLiteParameter("@Point", DbType.Int32,4),
					new SQLiteParameter("@ProductType", DbType.Int32,4),
					new SQLiteParameter("@ReleaseType", DbType.Int32,4),
					new SQLiteParameter("@Keywords", DbType.String,100),
					new SQLiteParameter("@Description", DbType.String,200),
					new SQLiteParameter("@Lowest", DbType.Int32,4),
					new SQLiteParameter("@Highest", DbType.Int32,4),
					new SQLiteParameter("@Recommend", DbType.Byte,1),
					new SQLiteParameter("@Latest", DbType.Byte,1),
					new SQLiteParameter("@SpecialOffer", DbType.Byte,1),
					new SQLiteParameter("@Hotsale", DbType.Byte,1),
					new SQLiteParameter("@Shelve", DbType.Byte,1),
					new SQLiteParameter("@Discount", DbType.Byte,1),
					new SQLiteParameter("@CostPrice", DbType.Decimal,9),
					new SQLiteParameter("@MarketPrice", DbType.Decimal,9),
					new SQLiteParameter("@SalePrice", DbType.Decimal,9),
					new SQLiteParameter("@Stocks", DbType.Int32,4),
					new SQLiteParameter("@StartTime", DbType.DateTime),
					new SQLiteParameter("@EndTime", DbType.DateTime),
					new SQLiteParameter("@Views", DbType.Int32,4),
					new SQLiteParameter("@Grade", DbType.Decimal,9),
					new SQLiteParameter("@JoinDate", DbType.DateTime)};
            // Index 0 carries the key used in the where clause, and indices 1 to 33 carry the
            // column values in the same order as the parameters are declared.
            parameters[0].Value = model.ProductId;
            parameters[1].Value = model.CategoryId;
            parameters[2].Value = model.BrandId;
            parameters[3].Value = model.Supplier;
            parameters[4].Value = model.Number;
            parameters[5].Value = model.Name;
            parameters[6].Value = model.SmallImg;
            parameters[7].Value = model.BigImg;
            parameters[8].Value = model.ShortIntroduce;
            parameters[9].Value = model.Introduce;
            parameters[10].Value = model.Unit;
            parameters[11].Value = model.Weight;
            parameters[12].Value = model.Point;
            parameters[13].Value = model.ProductType;
            parameters[14].Value = model.ReleaseType;
            parameters[15].Value = model.Keywords;
            parameters[16].Value = model.Description;
            parameters[17].Value = model.Lowest;
            parameters[18].Value = model.Highest;
            parameters[19].Value = model.Recommend;
            parameters[20].Value = model.Latest;
            parameters[21].Value = model.SpecialOffer;
            parameters[22].Value = model.Hotsale;
            parameters[23].Value = model.Shelve;
            parameters[24].Value = model.Discount;
            parameters[25].Value = model.CostPrice;
            parameters[26].Value = model.MarketPrice;
            parameters[27].Value = model.SalePrice;
            parameters[28].Value = model.Stocks;
            parameters[29].Value = model.StartTime;
            parameters[30].Value = model.EndTime;
            parameters[31].Value = model.Views;
            parameters[32].Value = model.Grade;
            parameters[33].Value = model.JoinDate;

            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新商品状态
        /// </summary>
        /// <param name="ProductIds"></param>
        /// <param name="stateName"></param>
        /// <param name="state"></param>
        public void Update(string ProductIds, string stateName, int state)
        {
            // The column name cannot be bound as a parameter, so it is limited to a letter or
            // underscore followed by letters, digits or underscores before it is spliced into the
            // SQL.
            if (stateName == null || !Regex.IsMatch(stateName, "^[A-Za-z_][A-Za-z0-9_]*$"))
                throw new ArgumentException("stateName");
            StringBuilder strSql = new StringBuilder();
            // For example Update("4,9", "Shelve", 0) produces "update Js_Products set Shelve=0
            // where ProductId in(4,9)"; state is an int, so only digits and a sign can appear.
            strSql.Append("update Js_Products set " + stateName + "=" + state);
            // SafeIds keeps only entries that parse as integers, so the in-list holds nothing but
            // comma-separated numbers.
            strSql.Append(" where ProductId in(" + SafeIds(ProductIds) + ") ");
            SqliteHelper.ExecuteNonQuery(strSql.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ProductId)
        {
            // Deletes at most the one row whose key matches; a missing id simply affects no rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Js_Products ");
            strSql.Append(" where ProductId=@ProductId ");
			SQLiteParameter[] parameters = {
					new SQLiteParameter("@ProductId", DbType.Int32,4)			};
			parameters[0].Value = ProductId;

            SqliteHelper.ExecuteNonQuery(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 批量删除商品
        /// </summary>
        /// <param name="ProductIds"></param>
        public void Delete(string ProductIds)
        {
            // Takes a comma-separated id string such as "3,7,12"; if no entry parses, the in-list
            // is empty and SQLite matches no rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Js_Products ");
            strSql.Append(" where ProductId in(" + SafeIds(ProductIds) + ") ");
            SqliteHelper.ExecuteNonQuery(strSql.ToString());
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TalleLor.Model.ProductsInfo GetModel(int ProductId)
        {
            // Uses the same column list as GetList(string), because InitData reads every one of
            // these columns by name.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ProductId,CategoryId,BrandId,Supplier,Number,Name,SmallImg,BigImg,ShortIntroduce,Introduce,Unit,Weight,Point,ProductType,ReleaseType,Keywords,Description,Lowest,Highest,Recommend,Latest,SpecialOffer,Hotsale,Shelve,Discount,CostPrice,MarketPrice,SalePrice,Stocks,StartTime,EndTime,Views,Grade,JoinDate from Js_Products ");
            strSql.Append(" where ProductId=@ProductId ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@ProductId", DbType.Int32,4)			};
            parameters[0].Value = ProductId;

            // This object is returned only when no row matches, so a missing product comes back as
            // a default ProductsInfo instead of null; callers can check ProductId to tell the two
            // cases apart.
            TalleLor.Model.ProductsInfo model = new TalleLor.Model.ProductsInfo();
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // Reads just the first row and builds the model from it; the using block disposes
                // the reader whether a row was found or not.
                if (sdr.Read())
                    return InitData(sdr);
            }
            return model;
        }

        /// <summary>
        /// Copies the current reader row into a new model, column by column, by name, so the reader
        /// must already be positioned on a row and the query must select all these columns.
        /// </summary>
        private TalleLor.Model.ProductsInfo InitData(SQLiteDataReader sdr)
        {
            TalleLor.Model.ProductsInfo model = new TalleLor.Model.ProductsInfo();
            // A NULL column comes back as DBNull, whose ToString is an empty string; that test
            // skips the parse and leaves the model's default value instead of throwing.
            if (sdr["ProductId"].ToString() != "")
            {
                model.ProductId = int.Parse(sdr["ProductId"].ToString());
            }
            if (sdr["CategoryId"].ToString() != "")
            {
                model.CategoryId = int.Parse(sdr["CategoryId"].ToString());
            }
            if (sdr["BrandId"].ToString() != "")
            {
                model.BrandId = int.Parse(sdr["BrandId"].ToString());
            }
            if (sdr["Supplier"].ToString() != "")
            {
                model.Supplier = int.Parse(sdr["Supplier"].ToString());
            }
            // Text columns are copied straight through, so a NULL value becomes an empty string,
            // not null.
            model.Number = sdr["Number"].ToString();
            model.Name = sdr["Name"].ToString();
            model.SmallImg = sdr["SmallImg"].ToString();
            model.BigImg = sdr["BigImg"].ToString();
            model.ShortIntroduce = sdr["ShortIntroduce"].ToString();
            model.Introduce = sdr["Introduce"].ToString();
            model.Unit = sdr["Unit"].ToString();
            // decimal.Parse uses the current thread culture, so the text the reader produces must
            // match that culture's decimal separator.
            if (sdr["Weight"].ToString() != "")
            {
                model.Weight = decimal.Parse(sdr["Weight"].ToString());
            }
            if (sdr["Point"].ToString() != "")
            {
                model.Point = int.Parse(sdr["Point"].ToString());
            }
            if (sdr["ProductType"].ToString() != "")
            {
                model.ProductType = int.Parse(sdr["ProductType"].ToString());
            }
            if (sdr["ReleaseType"].ToString() != "")
            {
                model.ReleaseType = int.Parse(sdr["ReleaseType"].ToString());
            }
            model.Keywords = sdr["Keywords"].ToString();
            model.Description = sdr["Description"].ToString();
            if (sdr["Lowest"].ToString() != "")
            {
                model.Lowest = int.Parse(sdr["Lowest"].ToString());
            }
            if (sdr["Highest"].ToString() != "")
            {
                model.Highest = int.Parse(sdr["Highest"].ToString());
            }
            if (sdr["Recommend"].ToString() != "")
            {
                // Accepts both "1" and a case-insensitive "true", so the flag reads correctly
                // whether the provider returns the stored byte or a boolean; any other non-empty
                // text gives false.
                if ((sdr["Recommend"].ToString() == "1") || (sdr["Recommend"].ToString().ToLower() == "true"))
                {
                    model.Recommend = true;
                }
                else
                {
                    model.Recommend = false;
                }
            }
            if (sdr["Latest"].ToString() != "")
            {
                if ((sdr["Latest"].ToString() == "1") || (sdr["Latest"].ToString().ToLower() == "true"))
                {
                    model.Latest = true;
                }
                else
                {
                    model.Latest = false;
                }
            }
            if (sdr["SpecialOffer"].ToString() != "")
            {
                if ((sdr["SpecialOffer"].ToString() == "1") || (sdr["SpecialOffer"].ToString().ToLower() == "true"))
                {
                    model.SpecialOffer = true;
                }
                else
                {
                    model.SpecialOffer = false;
                }
            }
            if (sdr["Hotsale"].ToString() != "")
            {
                if ((sdr["Hotsale"].ToString() == "1") || (sdr["Hotsale"].ToString().ToLower() == "true"))
                {
                    model.Hotsale = true;
                }
                else
                {
                    model.Hotsale = false;
                }
            }
            if (sdr["Shelve"].ToString() != "")
            {
                if ((sdr["Shelve"].ToString() == "1") || (sdr["Shelve"].ToString().ToLower() == "true"))
                {
                    model.Shelve = true;
                }
                else
                {
                    model.Shelve = false;
                }
            }
            if (sdr["Discount"].ToString() != "")
            {
                if ((sdr["Discount"].ToString() == "1") || (sdr["Discount"].ToString().ToLower() == "true"))
                {
                    model.Discount = true;
                }
                else
                {
                    model.Discount = false;
                }
            }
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
            if (sdr["Stocks"].ToString() != "")
            {
                model.Stocks = int.Parse(sdr["Stocks"].ToString());
            }
            // DateTime.Parse reads the text form of the stored value with the current culture; a
            // NULL time leaves the model's default DateTime.
            if (sdr["StartTime"].ToString() != "")
            {
                model.StartTime = DateTime.Parse(sdr["StartTime"].ToString());
            }
            if (sdr["EndTime"].ToString() != "")
            {
                model.EndTime = DateTime.Parse(sdr["EndTime"].ToString());
            }
            if (sdr["Views"].ToString() != "")
            {
                model.Views = int.Parse(sdr["Views"].ToString());
            }
            if (sdr["Grade"].ToString() != "")
            {
                model.Grade = decimal.Parse(sdr["Grade"].ToString());
            }
            if (sdr["JoinDate"].ToString() != "")
            {
                model.JoinDate = DateTime.Parse(sdr["JoinDate"].ToString());
            }
            return model;
        }

        /// <summary>
        /// Turns a comma-separated id string into a list of plain integers; for example "3,
        /// '7',x,12" becomes "3,7,12", because "x" fails to parse and is dropped.
        /// </summary>
        private static string SafeIds(string ids)
        {
            List<string> list = new List<string>();
            if (ids != null)
            {
                foreach (string id in ids.Split(','))
                {
                    int value;
                    // Strips spaces and single quotes from both ends of each entry, so quoted ids
                    // such as '7' are still accepted, then re-emits the parsed int so only its
                    // digits reach the SQL.
                    if (int.TryParse(id.Trim(' ', '\''), out value))
                        list.Add(value.ToString());
                }
            }
            // Null input or input with no valid numbers yields an empty string, which leaves the
            // caller's in-list empty.
            return string.Join(",", list);
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside a SQL string literal, for example
        /// O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SafeText(string text)
        {
            return text == null ? "" : text.Replace("'", "''");
        }
        #endregion

        #region 扩展方法
        /// <summary>
        /// 获取首页推荐产品
        /// </summary>
        public IList<ProductsInfo> GetRecommend(int num)
        {
            // Shelved products flagged as recommended, ordered with Latest-flagged ones first and
            // then by newest ProductId, cut to num rows.
            string strWhere = " where Recommend = 1 and Shelve = 1";
            strWhere += " Order by Latest desc,ProductId desc ";
            strWhere += " limit " + num;
            return GetList(strWhere);
        }
        /// <summary>
        /// 获取首页特惠商品
        /// </summary>
        public IList<ProductsInfo> GetSale(int num)
        {
            string strWhere = " where SpecialOffer = 1  and Shelve = 1"; 
            strWhere += " Order by Latest desc,ProductId desc ";
            strWhere += " limit " + num;
            return GetList(strWhere);
        }

        /// <summary>
        /// 获取热卖商品
        /// </summary>
        public IList<ProductsInfo> GetSalesList(int num)
        {
            // Ranks shelved products by Views, highest first, with ProductId descending to break
            // ties.
            string strWhere = " Where  Shelve = 1 Order by Views desc,ProductId desc ";
            strWhere += " limit " + num;
            return GetList(strWhere);
        }
        /// <summary>
        /// 根据没有效果限制获取商品列表
        /// </summary>
        /// <returns></returns>
        public IList<ProductsInfo> GetList()
        {
            // An empty tail makes GetList(string) run the bare select, returning every product
            // with no filter or ordering.
            return GetList("");
        }
        /// <summary>
        /// 根据条件获取数据列表
        /// </summary>
        public IList<ProductsInfo> GetList(string strWhere)
        {
            // strWhere is appended exactly as given after the FROM clause, so callers pass the
            // whole tail (where, order by, limit) and must start it with a space or keyword that
            // joins cleanly.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ProductId,CategoryId,BrandId,Supplier,Number,Name,SmallImg,BigImg,ShortIntroduce,Introduce,Unit,Weight,Point,ProductType,ReleaseType,Keywords,Description,Lowest,Highest,Recommend,Latest,SpecialOffer,Hotsale,Shelve,Discount,CostPrice,MarketPrice,SalePrice,Stocks,StartTime,EndTime,Views,Grade,JoinDate FROM Js_Products ");
            // Only the empty string is skipped here; a null tail also adds nothing, because
            // StringBuilder.Append ignores null.
            if (strWhere != "")
                strSql.Append(strWhere);
            IList<ProductsInfo> List = new List<ProductsInfo>();
            // Every row is mapped through InitData, and the reader is disposed when the loop ends
            // or throws.
            using (SQLiteDataReader sdr = SqliteHelper.ExecuteReader(strSql.ToString()))
            {
                while (sdr.Read())
                {
                    List.Add(InitData(sdr));
                }
            }
            return List;
        }
        /// <summary>
        /// 商品搜索列表
        /// </summary>
        /// <param name="key">关键字</param>
        /// <param name="page">页面</param>
        /// <param name="pageSize">页面条数</param>
        /// <param name="CategoryId">分类Id</param>
        /// <param name="brandId">品牌Id</param>
        /// <param name="productType">商品类型1普通2实体2虚拟</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns></returns>
        public IList<ProductsInfo> GetList(string key, int page, int pageSize, int CategoryId, int brandId, int productType, ref int recordCount)
        {
            // Starting with "1=1" lets every optional filter below be added as " and ..." without
            // tracking whether it is the first condition.
            string strWhere = " Where 1=1 ";
            // Only the empty string turns the search off; a null key passes this test, SafeText
            // turns it into "", and the pattern becomes '%%', which matches every non-null Name.
            if (key != "")//搜索
            {
                // The key is searched as a substring of either Name or Number, for example key
                // "ab" gives Name like '%ab%' or Number like '%ab%'.
                strWhere += " and (Name like '%" + SafeText(key) + "%' or Number like '%" + SafeText(key) + "%')";
            }
            if (CategoryId > 0)//类型
            {
                // Matches category N itself plus every category whose Path text contains ",N,";
                // for N = 5 the pattern is '%,5,%'. N is an int, so only digits and a sign go into
                // the SQL.
                strWhere += " and  CategoryId in(select CategoryId From Js_Category  where CategoryId IN (SELECT  CategoryId  FROM     Js_Category  WHERE  (Path LIKE '%," + CategoryId + ",%' OR CategoryId = " + CategoryId + ")))";
            }
            if (brandId > 0)//品牌
            {
                // Zero or a negative value leaves the brand unfiltered, which is what the shorter
                // overload relies on by passing 0.
                strWhere += " and  BrandId=" + brandId;
            }
            // The total is counted from the filters alone, before ordering and the limit are
            // added, so recordCount is the full number of matches across all pages.
            recordCount = Convert.ToInt32(SqliteHelper.ExecuteScalar("Select count(ProductId) From Js_Products " + strWhere));
            strWhere += " Order by Latest desc,ProductId desc ";
            // The offset is pageSize * (page - 1); for page 3 with pageSize 10 this gives "limit
            // 20,10", so rows 21 to 30 are returned.
            strWhere += " limit " + (pageSize * (page - 1)) + "," + pageSize;
            return GetList(strWhere);

        }
        /// <summary>
        /// 商品搜索列表
        /// </summary>
        /// <param name="key">关键字</param>
        /// <param name="page">页面</param>
        /// <param name="pageSize">页面条数</param>
        /// <param name="CategoryId">分类Id</param>
        /// <param name="productType">商品类型1普通2实体2虚拟</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns></returns>
        public IList<ProductsInfo> GetList(string key, int page, int pageSize, int CategoryId, int productType, ref int recordCount)
        {
            // Delegates with brandId 0, which the full overload treats as no brand filter.
            return GetList(key, page, pageSize, CategoryId, 0, productType, ref recordCount);

        }
        /// <summary>
        /// 根据分类Id获取产品列表
        /// </summary>
        /// <param name="categoryId">分类Id</param>
        /// <param name="top">数量</param>
        /// <returns></returns>
        public IList<ProductsInfo> GetListByCategoryId(int categoryId, int top)
        {
            // Uses the same category-and-Path match as the search, without a Shelve filter or an
            // order by, then keeps the first top rows SQLite returns.
            return GetList("where CategoryId in(select CategoryId From Js_Category  where CategoryId IN (SELECT  CategoryId  FROM     Js_Category  WHERE  (Path LIKE '%," + categoryId + ",%' OR CategoryId = " + categoryId + ")))" + "  limit " + top);
        }
        /// <summary>
        /// 获取购物车中的商品
        /// </summary>
        /// <param name="products"></param>
        /// <returns></returns>
        public IList<ProductsInfo> GetShopCartProducts(string products)
        {
            // The cart string goes through SafeIds, so only numeric ids reach the in-list, and ids
            // that are not in the table are simply absent from the result.
            return GetList(" where productid in(" + SafeIds(products) + ")");
        }
        /// <summary>
        /// 获取新品
        /// </summary>
        public IList<ProductsInfo> GetNew(int num)
        {
            // All matching rows have Latest = 1, so the Latest sort is constant here and the
            // effective order is newest ProductId first.
            string strWhere = " where Latest = 1  and Shelve = 1";
            strWhere += " Order by Latest desc,ProductId desc ";
            strWhere += " limit " + num;
            return GetList(strWhere);
        }
        /// <summary>
        /// 获取热卖商品
        /// </summary>
        public IList<ProductsInfo> GetHot(int num)
        {
            // Shelved products flagged Hotsale; this differs from GetSalesList, which ranks by
            // Views instead of using the flag.
            string strWhere = " where Hotsale = 1  and Shelve = 1";
            strWhere += " Order by Latest desc,ProductId desc ";
            strWhere += " limit " + num;
            return GetList(strWhere);
        }
        /// <summary>
        /// 获取促销商品
        /// </summary>
        public IList<ProductsInfo> GetSpecialOffer(int num)
        {
            // Same filter, order and limit as GetSale, so both methods return the same rows for
            // the same num.
            string strWhere = " where SpecialOffer = 1  and Shelve = 1";
            strWhere += " Order by Latest desc,ProductId desc ";
            strWhere += " limit " + num;
            return GetList(strWhere);
        }
        #endregion
    }
}
