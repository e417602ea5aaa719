/*
 * Reads and writes product records for the shop on SQL Server, plus a small set of login-log
 * calls. Most calls go through the Db helper to stored procedures. Some build SQL text by hand, as
 * the search and paging methods, the bulk updates and deletes, and the extend-table writes.
 * Listing methods hand their SELECT text to the Cyvoria_Page procedure with a page size and page
 * number, and wrap the resulting DataSet in a PageDataSource. Product rows live in CYVORIA_Goods,
 * and per-product extra attributes sit in a CYVORIA_GoodsExtend row keyed by GoodsID. The
 * ExtendInsert, ExtendUpdate and CheckHaveGoodsExtend methods decide together whether that row is
 * inserted or updated.
 */
using System;
using System.Collections;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using TalleLor.Components.Business;
using TalleLor.Components.Utility;

namespace TalleLor.Components.DBProvider
{
    public partial class SQLServerDAL : IDataProvider
    {

        #region 搜索商品

        /// <summary>
        /// 搜索商品
        /// </summary>
        /// <param name="topNum">前几个商品</param>
        /// <param name="classID">分类ID</param>
        /// <param name="key">搜索关键词</param>
        /// <param name="recommend">是否推荐</param>
        /// <param name="sale">是否促销</param>
        /// <param name="minPrice">最小价格</param>
        /// <param name="maxPrice">最大价格</param>
        /// <param name="joinDateStart">加入日期开始</param>
        /// <param name="joinDateEnd">加入日期结束</param>
        /// <param name="ext">扩展属性</param>
        /// <param name="isSearchSubClass">是否搜索子分类</param>
        /// <param name="showPresent">是否显示赠品</param>
        /// <param name="pageSize">分页大小</param>
        /// <param name="currentPage">当前页码</param>
        /// <returns>分页数据</returns>
        public PageDataSource SearchGoods(int topNum, int classID, string key, string recommend, string sale, double minPrice, double maxPrice
            , string joinDateStart, string joinDateEnd, Hashtable ext, bool isSearchSubClass, int showPresent, int pageSize, int currentPage)
        {

            // recommend and sale pass through Utils.GetFilterSql before they are compared with "1"
            // below.
            recommend = Utils.GetFilterSql(recommend);
            sale = Utils.GetFilterSql(sale);
            // The always-true seed lets every later condition be added with a leading "and",
            // whichever filters are present.
            string where = " 1 = 1 ";
            if (key != null && key != "")
            {
                key = Utils.GetFilterSql(key);
                where += " and GoodsName like '%" + key + "%'";
            }

            // A classID of -1 turns the category filter off. Any other value must match one of the
            // five ClassID columns.
            if (classID != -1)
            {
                // str is a class member rather than a local, so it is cleared here before the OR
                // list is built from scratch.
                str = string.Empty;
                if (isSearchSubClass)
                {
                    Category gc = new Category(classID);
                    // The ids to match come from Category.GetAllChildIDs(true) for the chosen
                    // class.
                    int[] gcIds = gc.GetAllChildIDs(true);
                    StringBuilder gcidLs = new StringBuilder();

                    // Joins the ids with commas and no trailing separator. For example, {3, 8, 9}
                    // becomes "3,8,9".
                    for (int i = 0; i < gcIds.Length; i++)
                    {
                        gcidLs.Append(gcIds[i].ToString());
                        if (i < gcIds.Length - 1)
                        {
                            gcidLs.Append(",");
                        }
                    }

                    string gcids = gcidLs.ToString();
                    if (gcids != string.Empty)
                    {
                        // A product counts as in the category if any of its five ClassID columns
                        // holds one of the ids, so one IN test is added per column.
                        for (int i = 1; i <= 5; i++)
                        {
                            str += " ClassID" + i.ToString() + " in ( " + gcids + ") or";
                        }
                    }
                }
                else
                {
                    // Without sub-classes, each of the five columns is compared with the single
                    // classID, e.g. " ClassID1 = 7 or ... ClassID5 = 7 or".
                    for (int i = 1; i <= 5; i++)
                    {
                        str += " ClassID" + i + " = " + classID + " or";
                    }
                }

                // Drops the final "or" left by the loop, so the clause wrapped in parentheses
                // reads "ClassID1 = 7 or ... ClassID5 = 7 ".
                str = str.Substring(0, str.Length - 2);
                where += " and (" + str + ")";
            }

            // A null or empty recommend means no filter. "1" keeps only GoodsBest = 1, and any
            // other value keeps only GoodsBest = 0.
            if (recommend != null && recommend != string.Empty)
            {
                if (recommend == "1")
                {
                    where += " and GoodsBest = 1";
                }
                else
                {
                    where += " and GoodsBest = 0";
                }
            }

            // sale follows the same rule on GoodsAtSale: empty means no filter, "1" means 1,
            // anything else means 0.
            if (sale != null && sale != string.Empty)
            {
                if (sale == "1")
                {
                    where += " and GoodsAtSale = 1";
                }
                else
                {
                    where += " and GoodsAtSale = 0";
                }
            }

            // The MemberPrice range is applied only when both bounds are non-negative. Passing -1
            // for either one disables it.
            if (minPrice >= 0 && maxPrice >= 0)
            {
                where += " and (MemberPrice >= " + minPrice + " and MemberPrice <=  " + maxPrice + ")";
            }
            // The JoinDate range is applied only when both strings are non-null and pass
            // Utils.IsDate. They are turned into DateTime values before being written into the
            // text.
            if (joinDateStart != null && joinDateEnd != null && Utils.IsDate(joinDateStart) && Utils.IsDate(joinDateEnd))
            {
                where += " and (JoinDate >= '" + Convert.ToDateTime(joinDateStart) + "' and JoinDate <=  '" + Convert.ToDateTime(joinDateEnd) + "')";
            }
            if (ext != null)
            {
                // Each ext entry adds a LIKE match on an extend column named "a" plus the key,
                // with any "]" doubled inside the brackets. For example, the key "Color" with
                // value "red" gives " and [aColor] like '%red%'".
                foreach (string Key in ext.Keys)
                {
                    string col = "[a" + Key.Replace("]", "]]") + "]";
                    where += " and " + col + " like '%" + Utils.GetFilterSql(ext[Key].ToString()) + "%'";
                }
            }
            where += " and GoodsState = 1 ";
            // 1 keeps only gift items and 2 keeps only non-gift items. Any other value leaves
            // IsPresent unfiltered. Before this switch, GoodsState = 1 is added in every case.
            switch (showPresent)
            {
                case 1:
                    where += " and IsPresent = 1";
                    break;
                case 2:
                    where += " and IsPresent = 0";
                    break;
            }
            // When the ProcessLackGoods basic setting is "2", items with no stock are left out of
            // results.
            if (Config.Current.BasicInfo[Business.Configs.BasicConfigNames.ProcessLackGoods].ToString() == "2")
                where += " and GoodsCount > 0 ";

            // A positive topNum caps the SELECT with TOP before paging, so paging runs inside the
            // first topNum rows. Both branches sort pinned items first, then newest GoodsID.
            if (topNum > 0)
            {
                sql = "select top " + topNum.ToString() + " *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where " + where + " order by GoodsTop Desc,g.GoodsID Desc";

            }
            else
            {
                sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where " + where + " order by GoodsTop desc,g.GoodsID Desc";
            }
            
            // The whole SELECT is sent as text to Cyvoria_Page together with the page size and
            // page number, and the resulting DataSet is wrapped as the page source.
            DataSet ds = Db.ExecuteDataSet("Cyvoria_Page",
                new SqlParameter("@Sql", sql)
                , new SqlParameter("@PageSize", pageSize)
                , new SqlParameter("@Page", currentPage)
                );

            return new PageDataSource(ds);
        }

        #endregion


        /// <summary>
        /// 获取多个商品对象
        /// </summary>
        /// <param name="goodsIDs">商品id</param>
        /// <returns>数据表</returns>
        public DataTable GetGoods(string[] goodsIDs)
        {
            // Passes the array on to the SearchGoods overload that takes the goods id strings.
            return SearchGoods(goodsIDs);
        }

        /// <summary>
        /// 获取单个商品对象
        /// </summary>
        /// <param name="goodsID">商品id</param>
        /// <returns>商品信息</returns>
        public DataRow GetGoods(int goodsID)
        {

            return Db.ExecuteDataRow("CYVORIA_Goods_Select",
                new SqlParameter("@GoodsID", goodsID)
            );
        }

        /// <summary>
        /// 商品添加
        /// </summary>
        /// <param name="goods">商品对象</param>
        /// <returns>成功失败</returns>
        public bool GoodsInsert(Product goods)
        {
            // Success means the Db call reported exactly one affected row. @IsSell is sent as true
            // whatever the object holds, and @LastEdit gets the current time.
            bool b = Db.ExecuteNonQuery("CYVORIA_Goods_Insert",
                CommandType.StoredProcedure,
                new SqlParameter("@GoodsID", goods.ID) { Direction = ParameterDirection.Output },
                new SqlParameter("@ClassID1", goods.ClassID1),
                new SqlParameter("@ClassID2", goods.ClassID2),
                new SqlParameter("@ClassID3", goods.ClassID3),
                new SqlParameter("@ClassID4", goods.ClassID4),
                new SqlParameter("@ClassID5", goods.ClassID5),
                new SqlParameter("@Tag", goods.Tag),
                new SqlParameter("@GoodsName", goods.Name),
                new SqlParameter("@GoodsNumber", goods.GoodsNumber),
                new SqlParameter("@GoodsUnit", goods.GoodsUnit),
                new SqlParameter("@MarketPrice", goods.MarketPrice),
                new SqlParameter("@MemberPrice", goods.MemberPrice),
                new SqlParameter("@ViewCount", goods.ViewCount),
                new SqlParameter("@BargainCount", goods.BargainCount),
                new SqlParameter("@GoodsCount", goods.GoodsCount),
                new SqlParameter("@GoodsWeight", goods.GoodsWeight),
                new SqlParameter("@GoodsTop", goods.GoodsTop),
                new SqlParameter("@GoodsTopTime", goods.GoodsTopTime),
                new SqlParameter("@GoodsAlert", goods.GoodsAlert),
                new SqlParameter("@AlertCount", goods.AlertCount),
                new SqlParameter("@GoodsState", goods.GoodsState),
                new SqlParameter("@GoodsAtSale", goods.GoodsAtSale),
                new SqlParameter("@GoodsBest", goods.GoodsBest),
                new SqlParameter("@BigImgUrl", goods.BigImgUrl),
                new SqlParameter("@SmallImgUrl", goods.SmallImgUrl),
                new SqlParameter("@GoodsIntro", goods.GoodsIntro),
                new SqlParameter("@IsSell", true),
                new SqlParameter("@JoinDate", goods.JoinDate),
                new SqlParameter("@Updated", goods.Updated),
                new SqlParameter("@LastEdit", DateTime.Now),
                new SqlParameter("@LastEditDate", goods.LastUpdateDate),
                new SqlParameter("@LastUpdateDate", goods.LastUpdateDate),
                new SqlParameter("@Keywords", goods.Keywords),
                new SqlParameter("@Description", goods.Description),
                new SqlParameter("@Title", goods.Title),
                new SqlParameter("@BasePrice", goods.BasePrice),
                new SqlParameter("@FeederID", goods.FeederID),
                new SqlParameter("@IsPresent", goods.IsPresent)
            ) == 1;

            return b;
        }

        /// <summary>
        /// 获取分页产品
        /// </summary>
        /// <param name="whereStr">条件</param>
        /// <param name="sortString">排序</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="currentPage">当前页码</param>
        /// <returns>产品分页数据</returns>
        public PageDataSource GetGoodsByPaged(string whereStr, string sortString, int pageSize, int currentPage)
        {
            // whereStr and sortString go into the statement verbatim. Nothing separates whereStr
            // from "order by", so whereStr must end in whitespace.
            sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where " + whereStr + "order by " + sortString;

            DataSet ds = Db.ExecuteDataSet("Cyvoria_Page",
                new SqlParameter("@Sql", sql)
                , new SqlParameter("@PageSize", pageSize)
                , new SqlParameter("@Page", currentPage)
                );

            return new PageDataSource(ds);
        }

        /// <summary>
        /// 获取销售最好的几个产品
        /// </summary>
        /// <param name="top">个数</param>
        /// <returns>产品表</returns>
        public DataTable GetGoodsSaleTop(int top)
        {
            // This follows the same ProcessLackGoods setting as SearchGoods: "2" sends GoodsCount
            // 0, and any other value sends -1 to the procedure.
            int goodsCount = Config.Current.BasicInfo[Business.Configs.BasicConfigNames.ProcessLackGoods].ToString() == "2" ?
                0 : -1;
            return Db.ExecuteDataTable("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "GetGoodsSaleTop"),
                new SqlParameter("@TopNumber", top),
                new SqlParameter("@GoodsCount", goodsCount)
            );
        }

        /// <summary>
        /// 获取未生效的商品
        /// </summary>
        /// <param name="top">获取前几个</param>
        /// <returns>取回的数据</returns>
        public DataTable GetNoUpdatedGoods(int top)
        {
            return Db.ExecuteDataTable("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "GetNoUpdatedGoods"),
                new SqlParameter("@TopNumber", top)
                );
        }

        /// <summary>
        /// 获取未生效的商品
        /// </summary>
        /// <returns>数据</returns>
        public DataTable GetNoUpdatedGoods()
        {
            // The parameterless overload asks for the first 100 rows.
            return GetNoUpdatedGoods(100);
        }

        /// <summary>
        /// 更新商品更新状态
        /// </summary>
        /// <param name="goodsIDs">更新的商品I</param>
        public void UpdateGoodsUpdated(string[] goodsIDs)
        {

            // Over 1000 ids, the update runs as direct SQL with an IN list cleaned by
            // GetSafeIDList. Up to 1000, the comma-joined ids go to the UpdateGoodsUpdated
            // procedure action instead.
            if (goodsIDs.Length > 1000)
            {
                sql = "Update CYVORIA_Goods set Updated = 1,LastUpdateDate = getdate() where GoodsID in(" + GetSafeIDList(string.Join(",", goodsIDs)) + ")";
                Db.ExecuteNonQuery(sql);
            }
            else
            {
                Db.ExecuteNonQuery("CYVORIA_Goods_Update",
                    new SqlParameter("@Action", "UpdateGoodsUpdated"),
                    new SqlParameter("@GoodsIDs", string.Join(",", goodsIDs))
                );
            }
        }

        /// <summary>
        /// 更新产品库存
        /// </summary>
        /// <returns>成功失败</returns>
        public bool UpdateGoodsCount()
        {
            // Sets every negative stock count to zero. The method returns true whatever the row
            // count.
            sql = "Update Cyvoria_Goods Set GoodsCount = 0 Where GoodsCount < 0";
            Db.ExecuteNonQuery(sql);
            return true;
        }

        /// <summary>
        /// 修改商品的所属分类
        /// </summary>
        /// <param name="classIDFields">类别串</param>
        /// <param name="classID">id</param>
        /// <returns>成功失败</returns>
        public bool UpdateGoodsClassID(string classIDFields, int classID)
        {
            return true;
        }

        /// <summary>
        /// 更新商品
        /// </summary>
        /// <param name="goods">商品对象</param>
        /// <returns>成功失败</returns>
        public bool GoodsUpdate(Product goods)
        {
            goods.LastEditDate = DateTime.Now;
            // The update succeeds only if exactly one row is reported changed. @LastEdit is set to
            // the current time, and @IsSell is sent as true.
            bool b = Db.ExecuteNonQuery("CYVORIA_Goods_Update",
                 CommandType.StoredProcedure,
                 new SqlParameter("@GoodsID", goods.ID),
                 new SqlParameter("@ClassID1", goods.ClassID1),
                 new SqlParameter("@ClassID2", goods.ClassID2),
                 new SqlParameter("@ClassID3", goods.ClassID3),
                 new SqlParameter("@ClassID4", goods.ClassID4),
                 new SqlParameter("@ClassID5", goods.ClassID5),
                 new SqlParameter("@Tag", goods.Tag),
                 new SqlParameter("@GoodsName", goods.Name),
                 new SqlParameter("@GoodsNumber", goods.GoodsNumber),
                 new SqlParameter("@GoodsUnit", goods.GoodsUnit),
                 new SqlParameter("@MarketPrice", goods.MarketPrice),
                 new SqlParameter("@MemberPrice", goods.MemberPrice),
                 new SqlParameter("@ViewCount", goods.ViewCount),
                 new SqlParameter("@BargainCount", goods.BargainCount),
                 new SqlParameter("@GoodsCount", goods.GoodsCount),
                 new SqlParameter("@GoodsWeight", goods.GoodsWeight),
                 new SqlParameter("@GoodsTop", goods.GoodsTop),
                 new SqlParameter("@GoodsTopTime", goods.GoodsTopTime),
                 new SqlParameter("@GoodsAlert", goods.GoodsAlert),
                 new SqlParameter("@AlertCount", goods.AlertCount),
                 new SqlParameter("@GoodsState", goods.GoodsState),
                 new SqlParameter("@GoodsAtSale", goods.GoodsAtSale),
                 new SqlParameter("@GoodsBest", goods.GoodsBest),
                 new SqlParameter("@BigImgUrl", goods.BigImgUrl),
                 new SqlParameter("@SmallImgUrl", goods.SmallImgUrl),
                 new SqlParameter("@GoodsIntro", goods.GoodsIntro),
                 new SqlParameter("@IsSell", true),
                 new SqlParameter("@JoinDate", goods.JoinDate),
                 new SqlParameter("@Updated", goods.Updated),
                 new SqlParameter("@LastEdit", DateTime.Now),
                 new SqlParameter("@LastEditDate", goods.LastUpdateDate),
                 new SqlParameter("@LastUpdateDate", goods.LastUpdateDate),
                 new SqlParameter("@Keywords", goods.Keywords),
                 new SqlParameter("@Description", goods.Description),
                 new SqlParameter("@Title", goods.Title),
                 new SqlParameter("@BasePrice", goods.BasePrice),
                 new SqlParameter("@FeederID", goods.FeederID),
                 new SqlParameter("@IsPresent", goods.IsPresent)
             ) == 1;
            return b;
        }


        /// <summary>
        /// 更新商品部分字段
        /// </summary>
        /// <param name="ids">产品ID</param>
        /// <param name="isTop">置为推荐或取消</param>
        /// <param name="isRecommend">置顶或取消</param>
        /// <param name="isSale">特价或取消</param>
        /// <param name="goodsEnable">启用停用</param>
        /// <returns>成功失败</returns>
        public bool GoodsUpdate(string ids, string isTop, string isRecommend, string isSale, string goodsEnable)
        {
            // With null ids nothing runs, and the method returns true in every case.
            if (ids != null)
            {
                // temTF records whether a SET assignment has been written yet, so later
                // assignments get a comma before them. If it stays false, no statement runs.
                bool temTF = false;
                sql = "Update CYVORIA_Goods Set ";
                if (isTop != null)
                {
                    temTF = true;
                    sql += " GoodsTopTime = getdate(),GoodsTop = ";
                    // Only the string "true" sets a flag to 1. Any other non-null value sets 0,
                    // and null leaves the column unchanged. For example, isTop "true" with isSale
                    // "x" yields "Set GoodsTopTime = getdate(),GoodsTop = 1, GoodsAtSale = 0 Where
                    // GoodsID In(...)".
                    sql += isTop == "true" ? "1" : "0";
                }
                if (isRecommend != null)
                {
                    if (temTF) { sql += ","; }
                    temTF = true;
                    sql += " GoodsBest = ";
                    sql += isRecommend == "true" ? " 1 " : "0";
                }
                if (isSale != null)
                {
                    if (temTF) { sql += ","; }
                    temTF = true;
                    sql += " GoodsAtSale = ";
                    sql += isSale == "true" ? " 1 " : "0";
                }
                if (goodsEnable != null)
                {
                    if (temTF) { sql += ","; }
                    temTF = true;
                    sql += " GoodsState = ";
                    sql += goodsEnable == "true" ? " 1 " : "0";
                }
                if (temTF)
                {
                    // The id list is reduced to digits and commas by GetSafeIDList before it is
                    // placed inside IN(...).
                    sql = sql + " Where GoodsID In(" + GetSafeIDList(ids) + ")";
                    Db.ExecuteNonQuery(sql);
                }
            }

            return true;
        }


        /// <summary>
        /// 客服中心确认后，更新商品库存
        /// </summary>
        /// <param name="goodsID">产品ID</param>
        /// <param name="saledCount">售出数量</param>
        /// <returns>成功失败</returns>
        public bool UpdateGoodsCountForOrderForm(int goodsID, int saledCount)
        {
            // Stock is changed by the UpdateGoodsCountForOrderForm procedure action using the sold
            // quantity. The method returns true whatever happens there.
            Db.ExecuteNonQuery("CYVORIA_Goods_Update",
                            new SqlParameter("@Action", "UpdateGoodsCountForOrderForm"),
                            new SqlParameter("@saledCount", saledCount),
                            new SqlParameter("@goodsID", goodsID)
                        );

            return true;
        }

        /// <summary>
        /// 删除未生效商品
        /// </summary>
        /// <returns>成功失败</returns>
        public bool GoodsDelete()
        {
            // This calls the delete procedure with the ByGoodsID0 action and no goods id.
            Db.ExecuteNonQuery("CYVORIA_Goods_Delete",
                new SqlParameter("@Action", "ByGoodsID0")
            );
            return true;
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="goodsID">商品ID</param>
        /// <returns>成功失败</returns>
        public bool GoodsDelete(int goodsID)
        {
            // Only @GoodsID is passed, with no @Action, and the result is ignored.
            Db.ExecuteNonQuery("CYVORIA_Goods_Delete",
                new SqlParameter("@GoodsID", goodsID)
            );
            return true;
        }

        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="goodsIDs">id数组</param>
        /// <returns>成功失败</returns>
        public bool GoodsDelete(string goodsIDs)
        {
            // The cutoff counts characters in the id string, not ids. Strings under 6000
            // characters run as direct SQL with a cleaned IN list. Longer strings go to the
            // ByGoodsIDs procedure action as they are.
            if (goodsIDs.Length < 6000)
            {
                sql = "Delete  From CYVORIA_Goods Where GoodsID in(" + GetSafeIDList(goodsIDs) + ")";
                Db.ExecuteNonQuery(sql);
            }
            else
            {
                Db.ExecuteNonQuery("CYVORIA_Goods_Delete",
                    new SqlParameter("@Action", "ByGoodsIDs"),
                    new SqlParameter("@GoodsIDs", goodsIDs)
                );
            }
            return true;
        }

        /// <summary>
        /// 只保留ID串中的数字和逗号
        /// </summary>
        /// <param name="ids">ID串</param>
        /// <returns>过滤后的ID串</returns>
        private static string GetSafeIDList(string ids)
        {
            // A null input stays null. Any other input keeps only digits and commas in their
            // order, so "12, 34;x" becomes "12,34".
            if (ids == null) return null;
            StringBuilder safeIDs = new StringBuilder();
            foreach (char ch in ids)
            {
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    safeIDs.Append(ch);
                }
            }
            return safeIDs.ToString();
        }

        /// <summary>
        /// 获取商品数
        /// </summary>
        /// <returns>商品总数</returns>
        public int GetGoodsCount()
        {
            // The scalar result is changed to int with Convert.ToInt32.
            return Convert.ToInt32(Db.ExecuteScalar("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "GetGoodsCount")
                ));
        }

        /// <summary>
        /// 获取到货提醒数
        /// </summary>
        /// <returns>数量</returns>
        public int GetGoodsAlertCount()
        {
            return Convert.ToInt32(Db.ExecuteScalar("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "GetGoodsAlertCount")
                ));
        }


        /// <summary>
        /// 产品扩展字段添加
        /// </summary>
        /// <param name="g">产品对象</param>
        /// <returns>成功失败</returns>
        public bool ExtendInsert(Product g)
        {
            ProductExtend[] pes = g.Extends;
            // If an extend row already exists for this GoodsID, nothing is inserted and the method
            // returns false.
            bool returnBool = !(CheckHaveGoodsExtend(g));//是否插入数据库
            if (!returnBool) return false;
   
            StringBuilder fields = new StringBuilder();
            StringBuilder values = new StringBuilder();
            // A leading comma is added so the extend columns follow GoodsID in both lists. With no
            // extends, no insert runs, but the method still returns true.
            if (pes.Length >= 1)
            {
                fields.Append(",");
                values.Append(",");
            }


            for (int i = 0; i < pes.Length; i++)
            {
                
                fields.Append(pes[i].FieldName);
                values.Append(pes[i].GetSqlValue());
                if (i < pes.Length - 1)
                {
                    fields.Append(",");
                    values.Append(",");
                }
            }
            if (pes.Length > 0)
            {
                // The statement has the form "(GoodsID,F1,F2) Values (ID,v1,v2)". Field names come
                // from FieldName, and value text comes from each ProductExtend's GetSqlValue.
                string insertSql = "Insert Into CYVORIA_GoodsExtend (GoodsID" + fields.ToString() + ") Values (" + g.ID + values.ToString() + ")";
                Db.ExecuteNonQuery(insertSql);
            }
            
            return returnBool;
        }

        /// <summary>
        /// 扩展字段更新
        /// </summary>
        /// <param name="g">产品对象</param>
        /// <returns>成功失败</returns>
        public bool ExtendUpdate(Product g)
        {

            bool returnBool = true;
            // An existing row gets one UPDATE that sets each extend field, and an empty Extends
            // array leaves it untouched. A missing row is handed to ExtendInsert, whose result
            // becomes this method's result.
            if (CheckHaveGoodsExtend(g))
            {
                ProductExtend[] pes = g.Extends;

                StringBuilder sql_ext = new StringBuilder();
                for (int i = 0; i < pes.Length; i++)
                {
                    sql_ext.Append(pes[i].FieldName + " = " + pes[i].GetSqlValue());
                    if (i < pes.Length - 1)
                    {
                        sql_ext.Append(",");
                    }
                }
                if (pes.Length > 0)
                {
                    sql = "Update CYVORIA_GoodsExtend Set " + sql_ext.ToString() + " Where GoodsID = " + g.ID;
                    Db.ExecuteNonQuery(sql);
                }
               
            }
            else
            {
                returnBool = ExtendInsert(g);
            }

            return returnBool;
        }


        /// <summary>
        /// 检查是否存在GoodsExtend
        /// </summary>
        /// <param name="g">产品对象</param>
        /// <returns>成功失败</returns>
        public bool CheckHaveGoodsExtend(Product g)
        {
            object i = Db.ExecuteScalar("CYVORIA_GoodsExtend_Select",
                new SqlParameter("@Action", "CheckHaveGoodsExtend"),
                new SqlParameter("@GoodsID", g.ID)
                );
            bool b = false;
            // Any count above zero means the row exists.
            if (Convert.ToInt32(i) > 0) b = true;

            return b;
        }


        /// <summary>
        /// 获取扩展属性
        /// </summary>
        /// <param name="g">产品对象</param>
        /// <returns>扩展属性</returns>
        public DataRow GetExtendValue(Product g)
        {
            DataRow row;
            // A product with ID 0 returns null without calling the database.
            if (g.ID != 0)
            {
                row = Db.ExecuteDataRow("CYVORIA_GoodsExtend_Select",
                  new SqlParameter("@Action", "ByGoodsID"),
                  new SqlParameter("@GoodsID", g.ID)
                  );
            }
            else
            {
                row = null;
            }
            return row;
        }

        /// <summary>
        /// 获取最大商品ID
        /// </summary>
        public int GetMaxGoodsID()
        {
            object o = Db.ExecuteScalar("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "GetMaxGoodsID")
            );

            int goodsID = 0;
            // A null scalar gives 0. Otherwise Utils.GetID turns the value into the id.
            if (o != null)
            {
                goodsID = Utils.GetID(o);
            }
            return goodsID;
        }

        /// <summary>
        /// 是否重复编号
        /// </summary>
        /// <param name="g">产品对象</param>
        /// <param name="isAddGoods">是否是新增</param>
        /// <returns>成功失败</returns>
        public bool CheckHaveGoodsNumber(Product g, bool isAddGoods)
        {

            int number;
            bool haveNumber = false;
            // The product's own GoodsID is passed along with its number. Any non-zero count the
            // procedure returns is reported as a duplicate. isAddGoods does not change the query.
            number = Convert.ToInt32(Db.ExecuteScalar("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "CheckHaveGoodsNumber"),
                new SqlParameter("@GoodsNumber", g.GoodsNumber),
                new SqlParameter("@GoodsID", g.ID)

                ));
            if (number != 0) haveNumber = true;

            return haveNumber;
        }

        /// <summary>
        /// 更新商品的查看数
        /// </summary>
        /// <param name="goodsID">商品ID</param>
        /// <returns>成功失败</returns>
        public bool GoodsViewCountUpdate(int goodsID)
        {
            // The view count is raised by the GoodsViewCountUpdate procedure action, and the
            // method returns true whatever happens there.
            Db.ExecuteNonQuery("CYVORIA_Goods_Update",
                new SqlParameter("@Action", "GoodsViewCountUpdate"),
                new SqlParameter("@GoodsID", goodsID)
            );
            return true;
        }

        /// <summary>
        /// 设置赠品
        /// </summary>
        /// <param name="goodsIDs">商品ID集</param>
        /// <param name="ispresent">是否是赠品</param>
        /// <returns>成功失败</returns>
        public bool SetGoodsIsPresent(string goodsIDs, bool ispresent)
        {
           
            // goodsIDs is passed to the procedure as one string, without the digit-and-comma
            // filtering used by the bulk SQL paths.
            Db.ExecuteNonQuery("CYVORIA_Goods_Update",
                new SqlParameter("@Action", "SetGoodsIsPresent"),
                new SqlParameter("@IsPresent", ispresent),
                new SqlParameter("@GoodsIDs", goodsIDs)
            );

            return true;
        }

        /// <summary>
        /// 获取购买过该商品的用户购买的其它商品
        /// </summary>
        /// <param name="goodsID">商品ID</param>
        /// <param name="count">获取的数量</param>
        /// <returns>结果</returns>
        public DataTable GetUserBoungthGoods(int goodsID, int count)
        {

            // @TopNumber limits how many rows the GetUserBoungthGoods action returns for the given
            // goods id.
            DataTable dt = Db.ExecuteDataTable("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "GetUserBoungthGoods"),
                new SqlParameter("@TopNumber", count),
                new SqlParameter("@GoodsID", goodsID)
           );
            return dt;
        }


        /// <summary>
        /// 获取某一分类下的商品
        /// </summary>
        /// <param name="classWhere">条件</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <param name="currentPage">当前页码</param>
        /// <returns>某一分类下的商品分页数据</returns>
        public PageDataSource GetChildGoods(string classWhere, int pageSize, int currentPage)
        {
            // A null condition becomes an empty string before it is passed as @Where to the
            // GetChildGoods action.
            if (classWhere == null)
            {
                classWhere = "";
            }
           
            DataSet ds = Db.ExecuteDataSet("CYVORIA_Goods_Select",
                new SqlParameter("@Action", "GetChildGoods"),
                new SqlParameter("@Where", classWhere),
                new SqlParameter("@PageSize", pageSize),
                new SqlParameter("@CurrentPage", currentPage)
                );
            return new PageDataSource(ds);
        }


        /// <summary>
        /// 获取所有登陆日志
        /// </summary>
        /// <returns>数据表</returns>
        public DataTable GetLog()
        {
            return Db.ExecuteDataTable("CYVORIA_Log_Select",
                new SqlParameter("@Action", "GetAllLog")
            );
        }

        /// <summary>
        /// 获取某个登陆日志
        /// </summary>
        /// <param name="logID">登陆日志ID</param>
        /// <returns>数据行</returns>
        public DataRow GetLog(int logID)
        {
            // Only @logID is passed, with no @Action.
            return Db.ExecuteDataRow("CYVORIA_Log_Select",
                new SqlParameter("@logID", logID)
            );
        }

        /// <summary>
        /// 获取某用户的登陆日志
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <returns>数据视图</returns>
        public DataView GetUserLog(int userID)
        {
            DataTable dt = Db.ExecuteDataTable("CYVORIA_Log_Select",
                new SqlParameter("@Action", "GetUserLog"),
                new SqlParameter("@UserID", userID)
            );
            // A null table is replaced by an empty one, so callers always get a DataView.
            if (dt == null) dt = new DataTable();
            return dt.DefaultView;
        }

        /// <summary>
        /// 添加登陆日志
        /// </summary>
        /// <param name="log">登陆日志</param>
        /// <returns>成功失败</returns>
        public bool LogInsert(Components.Business.Log log)
        {

            // @LogID is declared as an output parameter, and success means exactly one affected
            // row was reported.
            bool b = Db.ExecuteNonQuery("CYVORIA_Log_Insert",
               CommandType.StoredProcedure,
               new SqlParameter("@LogID", log.ID) { Direction = ParameterDirection.Output },
               new SqlParameter("@UserID", log.UserID),
               new SqlParameter("@LoginIp", log.LoginIP),
               new SqlParameter("@LoginDate", log.LoginDate)
               ) == 1;

            return b;
        }
    }
}
