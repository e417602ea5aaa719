/*
 * Builds SQL text for an Access database and runs it through AccHelper. It covers goods rows, each
 * goods item's extended attribute row (joined on GoodsID), login log rows and link rows. Most
 * methods write their statement into the shared sql member, and many also store their result in
 * dataTable or dataRow, so each call overwrites what the previous call left there. Paged searches
 * wrap the resulting DataTable in a PageDataSource and call InitData before returning it. Goods
 * and log inserts bind OleDbParameter arrays. Other statements splice values in directly, passing
 * text through EscapeSqlText or Utils.GetFilterSql and id lists through ToSafeID or ToSafeIDList.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Collections;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;
using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.DBProvider
{
	/// <summary>
	/// Access数据访问层
	/// </summary>
	public partial class AccessDAL : IDataProvider
	{
		#region 商品操作

		/// <summary>
		/// 获取商品列表
		/// </summary>
		/// <param name="topNum">获取记录数</param>
		/// <param name="classID">类别编号；-1-不限制;0-第一级类别</param>
		/// <param name="key">关键宇</param>
		/// <param name="recommend">1-推荐；2-不推荐</param>
		/// <param name="sale">1-降价；2-不降价</param>
		/// <param name="minPrice">最低价格</param>
		/// <param name="maxPrice">最高价格</param>
		/// <param name="joinDateStart">上架开始时间</param>
		/// <param name="joinDateEnd">上架结束时间</param>
		/// <param name="ext">物产属性其他查询条件；键(Key)-that fieldname(Not have string "a")，值(Value)-that value of fieldname</param>
		/// <param name="isSearchSubClass">是否搜索子类；true-搜索；false-不搜索</param>
		/// <param name="showPresent"></param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="currentPage">当前页码</param>
		/// <returns></returns>
		public PageDataSource SearchGoods(int topNum, int classID, string key,
			string recommend, string sale,
			double minPrice, double maxPrice,
			string joinDateStart, string joinDateEnd,
			Hashtable ext,bool isSearchSubClass,int showPresent, int pageSize, int currentPage)
		{
            // Both flags are filtered before being compared with "1". Any other non-empty value,
            // such as "2", takes the false branch, and null or empty adds no condition.
            recommend = Utils.GetFilterSql(recommend);
            sale = Utils.GetFilterSql(sale);
			// The " 1 = 1 " seed lets every later condition be appended as " and ..." without
			// checking whether it is the first one.
			string where = " 1 = 1 ";
			//key
			if (key != null && key != "")
			{
                // The key goes inside a LIKE with % on both sides, so "pen" matches any GoodsName
                // that contains "pen" anywhere.
                key = Utils.GetFilterSql(key);
				where = where + " and GoodsName like '%" + key + "%'";
			}
			//class
			if (classID != -1)
			{
				// str collects one clause per class column, ClassID1 to ClassID5, joined by "or",
				// so a goods row matches if any of its five class columns holds the id.
				string str = "";
				if (isSearchSubClass)//是否搜索子类
				{
					//获取所有子类
					Category cc = new Category(classID);
					// The returned ids are joined with commas below. For example, {3,7,9} becomes
					// "3,7,9", and an empty array falls back to classID alone.
					int[] cIDs = cc.GetAllChildIDs(true);

					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < cIDs.Length; i ++ )
					{
						sb.Append(cIDs[i].ToString());
						if (i < cIDs.Length - 1) 
						{
							sb.Append(",");
						}
					}
					string cID = cIDs.Length > 0 ? sb.ToString() : classID.ToString();
					if (cID != String.Empty)//每级类别的子类ID
					{
						// With cID "3,7,9", this produces " ClassID1 in ( 3,7,9) or" and so on
						// through ClassID5, each clause ending in "or".
						for (int j = 1;j <= 5;j ++)
						{
							str = str + " ClassID" + j + " in ( " + cID + ") or";
						}
					}
				}
				else
					for (int j = 1;j <= 5;j ++)
					{
						// With classID 4, this produces " ClassID1 = 4 or ... ClassID5 = 4 or".
						str = str + " ClassID" + j +" = " + classID + " or";
					}
				
				// Both loops leave a trailing "or". Cutting the last two characters removes it,
				// and the space left before it is harmless.
				str = str.Substring(0,str.Length - 2);
				where = where + " and (" + str + ")";
			}

			if (recommend != null && recommend != String.Empty)
			{
				if (recommend == "1") 
				{
					where += " and GoodsBest = true";
				}
				else     
				{
					where += " and GoodsBest = false";
				}
			}
			if (sale != null && sale != String.Empty)
			{
				if (sale == "1") 
				{
					where += " and GoodsAtSale = true";
				}
				else   
				{
					where += " and GoodsAtSale = false";
				}
			}
			//price
			if (minPrice >= 0 && maxPrice >= 0)
			{
				where = where + " and (MemberPrice >= " + minPrice + " and MemberPrice <=  " + maxPrice + ")";
			}
			//date
			if (joinDateStart != null && joinDateEnd !=null)
			{
				// The date range applies only when both strings pass Utils.IsDate. The values are
				// wrapped in # because Access writes date literals that way, and
				// Convert.ToDateTime formats them with the current culture.
				if (Utils.IsDate(joinDateStart) && Utils.IsDate(joinDateEnd))
				{
				   where = where + " and (JoinDate >= #" + Convert.ToDateTime(joinDateStart) + "# and JoinDate <=  #" + Convert.ToDateTime(joinDateEnd) + "#)";
				}
			}
			//ext
			if (ext != null)
			{
				// Each key becomes a column name prefixed with "a", and its filtered value is
				// compared as text. For example, key "Color" with value "Red" adds " and aColor =
				// 'Red'".
				foreach (string fieldName in ext.Keys)
				{
					string sqlFieldName = "a" + fieldName;
					where += " and " + sqlFieldName + " = '" + Utils.GetFilterSql(ext[fieldName].ToString()) + "'";
				}
			}

			where += " and GoodsState = true ";

			// A showPresent of 1 keeps only present goods and 2 keeps only non-present goods. Any
			// other value adds no filter. Before this step, GoodsState = true is always required.
			switch (showPresent)
			{
				case 1:
					where += " and IsPresent = true";
					break;
				case 2:
					where += " and IsPresent = false";
					break;
			}

			//是否过滤无库存商品
			if (Config.Current.BasicInfo[BasicConfigNames.ProcessLackGoods].ToString() == "2")
			{
				where += " and GoodsCount > 0 ";
			}
			
			// Zero-stock goods are excluded when ProcessLackGoods is "2". A positive topNum adds
			// TOP. Both branches list pinned goods (GoodsTop) first and then the highest ids. GID
			// is the extend table's GoodsID and is null when the left join finds no extend row.
			if (topNum > 0)
				this.sql = "select top " + topNum.ToString()+ " *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where " + where + " order by GoodsTop Desc,g.GoodsID Desc";
			else
				this.sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where " + where + " order by GoodsTop desc,g.GoodsID Desc";

			this.dataTable = AccHelper.ExecuteDataTable(sql);

			// InitData must run on the PageDataSource before it is returned so the page of rows is
			// prepared for the caller.
			PageDataSource objPds = new PageDataSource(this.dataTable,pageSize,currentPage);
			objPds.InitData();

			return objPds;
		}


		/// <summary>
		/// 搜索商品
		/// </summary>
		/// <returns></returns>
		public DataTable SearchGoods(string[] goodsIDs)
		{
			StringBuilder sbWhere = new StringBuilder();
			
			// Each id goes through ToSafeID, so unparseable entries become 0. For example,
			// {"5","x","8"} gives "g.GoodsID = 5 or g.GoodsID = 0 or g.GoodsID = 8".
			if (goodsIDs != null && goodsIDs.Length > 0)
			{
				for (int i = 0; i < goodsIDs.Length; i ++)
				{
					sbWhere.Append("g.GoodsID = " + ToSafeID(goodsIDs[i]));
					if (i < goodsIDs.Length - 1) 
					{
						sbWhere.Append(" or ");
					}
				}
			}

			// Uses the same join, GID alias and pinned-first ordering as the paged search.
			this.sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where " + sbWhere.ToString() + " order by GoodsTop desc,g.GoodsID Desc";

			this.dataTable = AccHelper.ExecuteDataTable(sql);

			return this.dataTable;
		}

		/// <summary>
		/// 通过goods ids获取指定商品信息
		/// </summary>
		/// <param name="goodsIDs"></param>
		/// <returns></returns>
		public DataTable GetGoods(string[] goodsIDs)
		{
			// The ids are joined and then re-split by ToSafeIDList, so {"12","ab"} becomes "12,0".
			// A null array fails in string.Join, so goodsIDs must not be null.
			sql = "select * From CYVORIA_Goods where GoodsID in (" + ToSafeIDList(string.Join(",", goodsIDs)) + ")";

			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		/// 获取商品
		/// </summary>
		/// <param name="goodsID">商品ID</param>
		/// <returns></returns>
		public DataRow GetGoods(int goodsID)
		{
			// goodsID is an int, so it is concatenated as digits. The left join brings in the
			// extend columns, and GID is null when no extend row exists.
			this.sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where g.GoodsID = " + goodsID;

			return AccHelper.ExecuteDataRow(sql);
		}

		/// <summary>
		/// 插入商品
		/// </summary>
		/// <param name="goods">商品对象</param>
		/// <returns>bool</returns>
		public bool GoodsInsert(Product goods)
		{
			#region 变量定义
			string insSql;
	
			// OleDb binds these parameters by position for Access. The array order must therefore
			// match the placeholder order in insSql exactly. Dates are passed as strings, and
			// IsSell is always inserted as true.
			OleDbParameter[] param = new OleDbParameter[36] {new OleDbParameter("@ClassID1",goods.ClassID1),
														   new OleDbParameter("@ClassID2",goods.ClassID2),
														   new OleDbParameter("@ClassID3",goods.ClassID3),
														   new OleDbParameter("@ClassID4",goods.ClassID4),
														   new OleDbParameter("@ClassID5",goods.ClassID5),
														   new OleDbParameter("@Tag",goods.Tag),
														   new OleDbParameter("@GoodsName",goods.Name),
														   new OleDbParameter("@GoodsNumber",goods.GoodsNumber),
														   new OleDbParameter("@GoodsUnit",goods.GoodsUnit),
														   new OleDbParameter("@MarketPrice",goods.MarketPrice),
														   new OleDbParameter("@MemberPrice",goods.MemberPrice),
														   new OleDbParameter("@ViewCount",goods.ViewCount),
														   new OleDbParameter("@BargainCount",goods.BargainCount),
														   new OleDbParameter("@GoodsCount",goods.GoodsCount),
														   new OleDbParameter("@GoodsWeight",goods.GoodsWeight),
														   new OleDbParameter("@GoodsTop",goods.GoodsTop),
														   new OleDbParameter("@GoodsTopTime",goods.GoodsTopTime.ToString()),
														   new OleDbParameter("@GoodsAlert",goods.GoodsAlert),
														   new OleDbParameter("@AlertCount",goods.AlertCount),
														   new OleDbParameter("@GoodsState",goods.GoodsState),
														   new OleDbParameter("@GoodsAtSale",goods.GoodsAtSale),
														   new OleDbParameter("@GoodsBest",goods.GoodsBest),
														   new OleDbParameter("@BigImgUrl",goods.BigImgUrl),
														   new OleDbParameter("@SmallImgUrl",goods.SmallImgUrl),
														   new OleDbParameter("@GoodsIntro",goods.GoodsIntro),
														   new OleDbParameter("@IsSell",true),
														   new OleDbParameter("@JoinDate",goods.JoinDate.ToString()),
														   new OleDbParameter("@Updated",goods.Updated),
														   new OleDbParameter("@LastEditDate",goods.LastEditDate.ToString()),
														   new OleDbParameter("@LastUpdateDate",goods.LastUpdateDate.ToString()),
														   new OleDbParameter("@Keywords",goods.Keywords),
														   new OleDbParameter("@Description",goods.Description),
														   new OleDbParameter("@Title",goods.Title),
														   new OleDbParameter("@BasePrice",goods.BasePrice),
														   new OleDbParameter("@FeederID",goods.FeederID),
		new OleDbParameter("@IsPresent",goods.IsPresent)};
			#endregion

			//mySql语句
			insSql = "Insert Into CYVORIA_Goods([ClassID1], [ClassID2], [ClassID3], [ClassID4], [ClassID5], [Tag], [GoodsName], [GoodsNumber], [GoodsUnit], [MarketPrice], [MemberPrice], [ViewCount], [BargainCount], [GoodsCount], [GoodsWeight], [GoodsTop], [GoodsTopTime], [GoodsAlert], [AlertCount], [GoodsState], [GoodsAtSale], [GoodsBest], [BigImgUrl], [SmallImgUrl], [GoodsIntro], [IsSell], [JoinDate], [Updated], [LastEditDate], [LastUpdateDate], [Keywords], [Description], [Title], [BasePrice], [FeederID], [IsPresent]) values(@ClassID1, @ClassID2, @ClassID3, @ClassID4, @ClassID5, @Tag, @GoodsName, @GoodsNumber, @GoodsUnit, @MarketPrice, @MemberPrice, @ViewCount, @BargainCount, @GoodsCount, @GoodsWeight, @GoodsTop, @GoodsTopTime, @GoodsAlert, @AlertCount, @GoodsState, @GoodsAtSale, @GoodsBest, @BigImgUrl, @SmallImgUrl, @GoodsIntro, @IsSell, @JoinDate, @Updated, @LastEditDate, @LastUpdateDate, @Keywords, @Description, @Title, @BasePrice, @FeederID, @IsPresent)";

			
			AccHelper.ExecuteNonQuery(insSql,param);

			// Returns true whatever the statement affected; the result does not report rows
			// inserted.
			return true;
		}
		/// <summary> 
		/// 获取商品集合,并进行分页
		/// </summary>
		/// <param name="whereStr">筛选条件</param>
		/// <param name="sortString">排序条件</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="currentPage">当前页</param>
		/// <returns>PageDataSource</returns>
		public PageDataSource GetGoodsByPaged(string whereStr,string sortString,int pageSize,int currentPage)
		{
			//筛选sql
			sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID where " + whereStr + "order by " + sortString;
			
			// whereStr and sortString are used verbatim, and whereStr is followed directly by
			// "order by" with no space. Callers therefore supply a trailing space or a separator
			// of their own.
			dataTable = AccHelper.ExecuteDataTable(sql);

			//分页
			PageDataSource objPds = new PageDataSource(dataTable,pageSize,currentPage); 
			// Paging is prepared here exactly as in SearchGoods before the data source is
			// returned.
			objPds.InitData();

			return objPds;
		}
		/// <summary>
		/// 获取销量排名
		/// </summary>
		/// <returns></returns>
		public DataTable GetGoodsSaleTop(int top)
		{
			// Ranking by BargainCount works as a sales ranking because
			// UpdateGoodsCountForOrderForm adds each sold quantity to it. A top of 0 or less
			// returns every enabled goods row.
			if (top > 0) 
				sql = "select top " + top.ToString() + " * From Cyvoria_Goods where GoodsState = true ";
			else
				sql = "Select * From Cyvoria_Goods where GoodsState = true ";

			//是否过滤无库存商品
			if (Config.Current.BasicInfo[BasicConfigNames.ProcessLackGoods].ToString() == "2")
			{
				// Uses the same ProcessLackGoods setting as SearchGoods, so zero-stock goods are
				// hidden in both lists at once.
				sql += " and GoodsCount > 0 ";
			}
			
			// GoodsID DESC breaks ties, so goods with equal BargainCount list the newest first.
			sql += " Order By BargainCount DESC,GoodsID DESC";

			return AccHelper.ExecuteDataTable(sql);
		}

		/// <summary>
		/// 获取没有进行全文索引的商品
		/// </summary>
		/// <param name="top">获取记录数</param>
		/// <returns></returns>
		public DataTable GetNoUpdatedGoods(int top)
		{
			// Returns goods whose Updated flag is false, lowest id first. UpdateGoodsUpdated then
			// marks the ones that were processed, so repeated calls move through the backlog.
			sql = "Select top " + top + " * From Cyvoria_Goods Where Updated = false Order By GoodsID";
			DataTable dt = AccHelper.ExecuteDataTable(sql);

			return dt;
		}
		/// <summary>
		/// 获取没有进行全文索引的商品
		/// </summary>
		/// <returns></returns>
		public DataTable GetNoUpdatedGoods()
		{
			// The overload without arguments takes batches of 100.
			return GetNoUpdatedGoods(100);
		}
		/// <summary>
		/// 更新商品的索引更新状态为当前已更新
		/// </summary>
		/// <param name="goodsIDs">商品编号</param>
		public void UpdateGoodsUpdated(string[] goodsIDs)
		{
			// Sets Updated and stamps LastUpdateDate with Access's now, so these rows stop
			// appearing in GetNoUpdatedGoods.
			sql = "Update CYVORIA_Goods set Updated = true,LastUpdateDate = now where GoodsID in(" + ToSafeIDList(string.Join(",", goodsIDs)) + ")";

			AccHelper.ExecuteNonQuery(sql);
		}
		/// <summary>
		/// 修改商品库存为0
		/// </summary>
		/// <returns></returns>
		public bool UpdateGoodsCount()
		{
			// Clamps any negative stock to 0. UpdateGoodsCountForOrderForm subtracts sales with no
			// lower limit, so stock can fall below zero.
			sql = "Update Cyvoria_Goods Set GoodsCount = 0 Where GoodsCount < 0";

			AccHelper.ExecuteNonQuery(sql);

			return true;
		}
		/// <summary>
		/// 更新商品的产品分类为新分类
		/// </summary>
		/// <param name="classIDFields">产品分类编号字段名</param>
		/// <param name="classID">要更新之产品分类编号</param>
		/// <returns></returns>
		public bool UpdateGoodsClassID(string classIDFields,int classID)
		{
			// classIDFields is a column name placed verbatim. For example, ("ClassID2", 7) sets
			// ClassID2 to 0 on every row where it was 7. Rows left with all five class columns at
			// 0 are what GoodsDelete() removes.
			sql = "Update Cyvoria_Goods Set " + classIDFields + " = 0 Where " + classIDFields + " = " + classID;
			AccHelper.ExecuteNonQuery(sql);

			return true;
		}
		/// <summary>
		/// 更新商品
		/// </summary>
		/// <param name="goods">商品对象</param>
		/// <returns></returns>
		public bool GoodsUpdate(Product goods)
		{
			// The passed Product is changed too, so after the call the caller's object carries the
			// new LastEditDate.
			goods.LastEditDate = DateTime.Now;
			// Text fields go through EscapeSqlText, and dates are wrapped in # as Access literals.
			// Booleans concatenate as True or False. Tag and IsPresent are not written here;
			// SetGoodsIsPresent changes IsPresent.
			sql = "Update CYVORIA_Goods Set ClassID1=" + goods.ClassID1 + ",ClassID2=" + goods.ClassID2 + ",ClassID3=" + 
				goods.ClassID3 + ",ClassID4=" + goods.ClassID4 + ",ClassID5=" + goods.ClassID5 + ",GoodsName='" + 
				EscapeSqlText(goods.Name) + "',GoodsNumber='" + EscapeSqlText(goods.GoodsNumber) + "',GoodsUnit='" + EscapeSqlText(goods.GoodsUnit) + 
				"',MarketPrice=" + goods.MarketPrice + ",MemberPrice=" + goods.MemberPrice + ",ViewCount=" +
				goods.ViewCount + ",BargainCount=" + goods.BargainCount + ",GoodsCount=" + goods.GoodsCount + 
				",GoodsWeight=" + goods.GoodsWeight + ",GoodsTop=" + goods.GoodsTop + ",GoodsTopTime=#" + 
				goods.GoodsTopTime + "#,GoodsAlert=" + goods.GoodsAlert + ",AlertCount=" + goods.AlertCount +
				",GoodsState=" + goods.GoodsState + ",GoodsAtSale=" + goods.GoodsAtSale + ",GoodsBest=" + goods.GoodsBest + 
				",BigImgUrl='" + EscapeSqlText(goods.BigImgUrl) + "',SmallImgUrl='" + EscapeSqlText(goods.SmallImgUrl) + "',GoodsIntro='" +
				EscapeSqlText(goods.GoodsIntro) + "',Updated=" + goods.Updated.ToString() + ",LastEditDate=#" + goods.LastEditDate + 
				"#,LastUpdateDate=#" + goods.LastUpdateDate + "# ,Keywords = '" + EscapeSqlText(goods.Keywords) + "',Description = '" + 
				EscapeSqlText(goods.Description) + "',title='" + EscapeSqlText(goods.Title) + "',BasePrice = " + goods.BasePrice.ToString() +
				" ,FeederID = " + goods.FeederID.ToString() + " WHERE GoodsID=" + goods.ID;

			AccHelper.ExecuteNonQuery(sql);

			return true;
		}

		/// <summary>
		/// 更新商品
		/// </summary>
		/// <param name="ids"></param>
		/// <param name="isTop"></param>
		/// <param name="isRecommend"></param>
		/// <param name="isSale"></param>
		/// <param name="goodsEnable"></param>
		/// <returns></returns>
		public bool GoodsUpdate(string ids,string isTop,string isRecommend,string isSale,string goodsEnable)
		{
			// A null ids string skips everything, and the method still returns true.
			if (ids != null)
			{
				// haveData records whether an assignment was already appended. It decides both
				// whether a comma is needed and whether the statement runs at all.
				bool haveData = false;
				this.sql = "Update CYVORIA_Goods Set ";

				if(isTop != null)
				{
					haveData = true;
					// Changing GoodsTop also stamps GoodsTopTime, which GetChildGoods uses as its
					// second sort key.
					sql += " GoodsTopTime = now(),GoodsTop = ";
					// Only the exact string "true" sets true. Any other non-null value, including
					// "True", sets false. The same rule applies to the three flags below.
					sql += isTop == "true" ? " true " : "false";
				}

				if(isRecommend != null)
				{
					if (haveData) {sql += ",";}
					haveData = true;
					sql += " GoodsBest = ";
					sql += isRecommend == "true" ? " true " : "false";
				}

				if(isSale != null)
				{
					if (haveData) {sql += ",";}
					haveData = true;
					sql += " GoodsAtSale = ";
					sql += isSale == "true" ? " true " : "false";
				}

				if(goodsEnable != null) 
				{
					if (haveData) {sql += ",";}
					haveData = true;
					sql += " GoodsState = ";
					sql += goodsEnable == "true" ? " true " : "false";
				}

				// If all four flags are null, no statement runs.
				if(haveData) 
				{
					sql = sql + " Where GoodsID In(" + ToSafeIDList(ids) + ")";
					AccHelper.ExecuteNonQuery(sql);
				}
			}

			return true;
		}

		/// <summary>
		/// 更新商品库存
		/// </summary>
		/// <param name="goodsID">goods's table goodsid</param>
		/// <param name="saledCount">商定销售数量</param>
		public bool UpdateGoodsCountForOrderForm(int goodsID, int saledCount)
		{
			// Moves the quantity from stock to sales. For example, saledCount 3 on stock 10 leaves
			// 7 and adds 3 to BargainCount.
			sql = "Update Cyvoria_Goods Set GoodsCount = GoodsCount - " + saledCount + ",BargainCount = BargainCount + " + saledCount + " Where GoodsID = " + goodsID;
			
			AccHelper.ExecuteNonQuery(sql);

			return true;
		}
		/// <summary>
		/// 删除商品
		/// </summary>
		/// <returns></returns>
		public bool GoodsDelete()
		{
			// Removes goods that belong to no class in any of the five columns, such as rows
			// emptied by UpdateGoodsClassID.
			sql = "Delete * From Cyvoria_Goods Where Classid1=0 and Classid2 = 0 and Classid3 = 0 and Classid4 = 0 and Classid5 = 0";
			AccHelper.ExecuteNonQuery(sql);

			return true;
		}
		/// <summary>
		/// 删除指定编号商品
		/// </summary>
		/// <param name="goodsID">商品编号</param>
		/// <returns>bool</returns>
		public bool GoodsDelete(int goodsID)
		{
			sql = "Delete From CYVORIA_Goods Where GoodsID=" + goodsID;
			AccHelper.ExecuteNonQuery(sql);

			return true;
		}
		/// <summary>
		/// 删除指定编号的商品
		/// </summary>
		/// <param name="goodsIDs">商品编号集合,以逗号隔开</param>
		/// <returns></returns>
		public bool GoodsDelete(string goodsIDs)
		{
			// The comma list is rebuilt by ToSafeIDList, so "3,a,5" deletes ids 3, 0 and 5.
			sql = "Delete From CYVORIA_Goods Where GoodsID in(" + ToSafeIDList(goodsIDs) + ")";
			AccHelper.ExecuteNonQuery(sql);

			return true;
		}


		/// <summary>
		/// 获取商品数量
		/// </summary>
		/// <returns></returns>
		public int GetGoodsCount()
		{
			// Counts every goods row, including rows whose GoodsState is false.
			this.sql = "Select Count(*) From CYVORIA_Goods";

			return Convert.ToInt32(AccHelper.ExecuteScalar(sql));
		}


		/// <summary>
		/// 获取预警商品数量
		/// </summary>
		/// <returns></returns>
		public int GetGoodsAlertCount()
		{
			// A goods row counts only when alerts are on for it and its stock is strictly below
			// its threshold. For example, AlertCount 5 counts GoodsCount 4 but not 5.
			this.sql = "Select Count(*) From CYVORIA_Goods Where GoodsAlert = true and (GoodsCount < AlertCount)";

			return Convert.ToInt32(AccHelper.ExecuteScalar(sql));
		}
		/// <summary>
        /// 添加商品物产属性
		/// </summary>
        /// <param name="g">商品对象</param>
        public bool ExtendInsert(Product g)
		{
			ProductExtend[] ge = g.Extends;
			bool success = true;

			// An existing extend row makes this return false without inserting anything.
			// ExtendUpdate calls this method only after that check has failed.
			if (CheckHaveGoodsExtend(g))
			{
				return false;
			}

			StringBuilder values = new StringBuilder();
			StringBuilder fieldNames = new StringBuilder();

			// A leading comma lets the extend columns follow GoodsID. For example, two extends
			// Size and Color give "(GoodsID,Size,Color) Values (12,v1,v2)", where v1 and v2 are
			// whatever GetSqlValue returns.
			if (ge.Length >= 1) 
			{
				values.Append(",");
				fieldNames.Append(",");
			}

			for (int i = 0; i < ge.Length; i ++)
			{
				fieldNames.Append(ge[i].FieldName);
				values.Append(ge[i].GetSqlValue());
				if (i < ge.Length - 1) 
				{
					fieldNames.Append(",");
					values.Append(",");
				}
			}

			// With no extends, nothing is inserted, but the method still returns true. g.ID must
			// already hold the saved goods id.
			if (ge.Length > 0)
			{
                string insSql = "Insert Into CYVORIA_GoodsExtend (GoodsID" + fieldNames.ToString() + ") Values (" + g.ID + values.ToString() + ")";
                AccHelper.ExecuteNonQuery(insSql);
			}

			return success;
		}

        /// <summary>
        /// 根据商品ID更新相关项目的属性
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
		public bool ExtendUpdate(Product g)
		{
			bool success = true;

			// An existing row is updated in place; otherwise the work passes to ExtendInsert and
			// its result is returned.
			if (CheckHaveGoodsExtend(g))
			{
				ProductExtend[] ge = g.Extends;

				StringBuilder values = new StringBuilder();
			
				for (int i = 0; i < ge.Length; i ++)
				{
					// Builds "FieldName = value" pairs separated by commas, using the same
					// GetSqlValue literals as the insert.
					values.Append(ge[i].FieldName + " = " + ge[i].GetSqlValue());
					if (i < ge.Length - 1) 
					{
						values.Append(",");
					}
				}

				if (ge.Length > 0)
				{
                    sql = "Update CYVORIA_GoodsExtend Set " + values.ToString() + " Where GoodsID = " + g.ID;
                    AccHelper.ExecuteNonQuery(sql);
				}
			}
			else
				success = ExtendInsert(g);

			return success;
		}

        /// <summary>
        /// 检查商品是否存在相应属性
        /// </summary>
        /// <param name="g"></param>
        /// <returns></returns>
		public bool CheckHaveGoodsExtend(Product g)
		{
			// Any count above 0 means an extend row exists for this GoodsID.
			this.sql = "Select Count(*) From CYVORIA_GoodsExtend Where GoodsID = " + g.ID ;
			object o = AccHelper.ExecuteScalar(sql);

			bool hasData = false;
			if (Convert.ToInt32(o) > 0)
				hasData = true;

			return hasData;
		}

		/// <summary>
        /// 根据ProductID获取属性
		/// </summary>
        /// <param name="g">Product对象</param>
		/// <returns></returns>
		public DataRow GetExtendValue(Product g)
		{
			DataRow dr ;
			// An ID of 0 returns null without querying.
			if (g.ID != 0)
			{
                this.sql = "Select * From CYVORIA_GoodsExtend Where GoodsID = " + g.ID;
                dr = AccHelper.ExecuteDataRow(sql);
			}
			else
				dr = null;

			return dr;
		}

		/// <summary>
        /// 获取商品ID
		/// </summary>
		/// <returns></returns>
		public int GetMaxGoodsID()
		{
			sql = "Select Max(GoodsID) From CYVORIA_Goods";
			object o = AccHelper.ExecuteScalar(sql);
			int maxID = 0;

			// A null scalar leaves maxID at 0; any other value is converted by Utils.GetID.
			if (o != null)
			{
                maxID = Utils.GetID(o);
			}

			return maxID;
		}
		/// <summary>
        /// 检查要新增商品的货号是否存在
		/// </summary>
        /// <param name="g">Product对象</param>
		/// <param name="isAddGoods">True:新增，False：编辑</param>
		/// <returns></returns>
		public bool CheckHaveGoodsNumber(Product g , bool isAddGoods)
		{
			int n ;
			bool hasData = false;
			// Adding checks every row for the number. Editing excludes g's own row, so keeping its
			// current number is not reported as a duplicate.
			if (isAddGoods)
			{
				n = Convert.ToInt32(AccHelper.ExecuteScalar("Select Count(*) From CYVORIA_Goods Where GoodsNumber = '" + EscapeSqlText(g.GoodsNumber) + "'"));
				if (n != 0) hasData = true;
			}
			else
			{
				n = Convert.ToInt32(AccHelper.ExecuteScalar("Select Count(*) From CYVORIA_Goods Where GoodsNumber = '" + EscapeSqlText(g.GoodsNumber) + "' and GoodsID <> " + g.ID));
				if (n != 0) hasData = true;
			}

			return hasData;
		}

		/// <summary>
		/// 商品浏览次数
		/// </summary>
		/// <param name="goodsID">商品ID</param>
		/// <returns></returns>
		public bool GoodsViewCountUpdate(int goodsID)
		{
			// The count is incremented inside the statement rather than being read, changed and
			// written back.
			sql = "Update CYVORIA_Goods Set ViewCount = ViewCount + 1 Where GoodsID=" + goodsID;
			AccHelper.ExecuteNonQuery(sql);

			return true;
		}

		/// <summary>
		/// 批量更改商品为赠品
		/// </summary>
		/// <param name="goodsIDs"></param>
		/// <param name="ispresent"></param>
		/// <returns></returns>
		public bool SetGoodsIsPresent(string goodsIDs,bool ispresent)
		{
			// The bool concatenates as True or False, and the id list goes through ToSafeIDList.
			sql = "update CYVORIA_Goods set IsPresent = " + ispresent + " where GoodsID in (" + ToSafeIDList(goodsIDs) + ")";
			AccHelper.ExecuteNonQuery(sql);

			return true;
		}

		/// <summary>
		/// 获取该商品周边购买情况
		/// </summary>
		/// <param name="goodsID">商品ID</param>
		/// <param name="count">显示商品个数</param>
		/// <returns></returns>
		public DataTable GetUserBoungthGoods(int goodsID,int count)
		{
			// The inner query finds users who ordered goodsID, and the outer query lists every
			// goods those users ordered, goodsID itself included. Results are ordered by GoodsID,
			// not by purchase frequency. A count of 0 or less returns all of them.
			if (count > 0)
				sql = "select top " + count + " GoodsID,GoodsNumber,GoodsName from CYVORIA_Goods where GoodsID in ( select GoodsID from CYVORIA_OrderForm as of1 inner join CYVORIA_OrderFormDetail as ofd on of1.OrderFormNum = ofd.OrderFormNum where UserID in( select UserID from CYVORIA_OrderForm as of1 inner join CYVORIA_OrderFormDetail as ofd on of1.OrderFormNum = ofd.OrderFormNum where GoodsID = " + goodsID + ")) Order By GoodsID";
			else
				sql = "select GoodsID,GoodsNumber,GoodsName from CYVORIA_Goods where GoodsID in ( select GoodsID from CYVORIA_OrderForm as of1 inner join CYVORIA_OrderFormDetail as ofd on of1.OrderFormNum = ofd.OrderFormNum where UserID in( select UserID from CYVORIA_OrderForm as of1 inner join CYVORIA_OrderFormDetail as ofd on of1.OrderFormNum = ofd.OrderFormNum where GoodsID = " + goodsID + ")) Order By GoodsID";

			this.dataTable = AccHelper.ExecuteDataTable(sql);

			return dataTable;
		}

		/// <summary>
		/// 获取子分类下的商品
		/// </summary>
		/// <param name="classWhere">查询条件</param>
		/// <param name="pageSize">页记录数</param>
		/// <param name="currentPage">当前页码</param>
		/// <returns></returns>
		public PageDataSource GetChildGoods(string classWhere,int pageSize,int currentPage)
		{
			// This local sql hides the shared sql member, so the statement built here is not
			// stored there, although dataTable is.
			string sql;

			// A null classWhere lists every enabled goods row. Pinned goods come first, then the
			// earliest GoodsTopTime, then the highest id.
			if (classWhere == null)
				sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID Where GoodsState = true order by GoodsTop Desc,GoodsTopTime Asc,g.GoodsID Desc";
			else
				sql = "select *,ge.GoodsID as GID from CYVORIA_Goods as g left join CYVORIA_GoodsExtend as ge on ge.GoodsID = g.GoodsID Where GoodsState = true and (" + classWhere + ") order by GoodsTop Desc,GoodsTopTime Asc,g.GoodsID Desc";

			this.dataTable = AccHelper.ExecuteDataTable(sql);
			PageDataSource objPds = new PageDataSource(dataTable,pageSize,currentPage);
			objPds.InitData();

			return objPds;
		}

		/// <summary>
		/// 转义SQL文本中的单引号
		/// </summary>
		/// <param name="value">文本值</param>
		/// <returns></returns>
		private static string EscapeSqlText(object value)
		{
			// Doubles single quotes, so O'Neil becomes O''Neil. A null stays null, which
			// concatenates as empty text between the quotes.
			return value == null ? null : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// 将编号转换为安全的数字文本
		/// </summary>
		/// <param name="id">编号</param>
		/// <returns></returns>
		private static string ToSafeID(string id)
		{
			int value;
			// Anything int.TryParse rejects becomes "0". For example, "42" stays "42" and "42 or
			// 1=1" becomes "0".
			return int.TryParse(id, out value) ? value.ToString() : "0";
		}

		/// <summary>
		/// 将以逗号隔开的编号集合转换为安全的数字列表
		/// </summary>
		/// <param name="ids">编号集合,以逗号隔开</param>
		/// <returns></returns>
		private static string ToSafeIDList(string ids)
		{
			// A null list returns null. An empty string splits into one empty part and becomes
			// "0".
			if (ids == null)
				return null;

			string[] parts = ids.Split(',');
			for (int i = 0; i < parts.Length; i ++)
			{
				parts[i] = ToSafeID(parts[i]);
			}

			return string.Join(",", parts);
		}

		#endregion

		#region 登陆日志

		/// <summary>
		/// 获取登陆日志
		/// </summary>
		/// <returns></returns>
		public DataTable GetLog()
		{
			// Returns every log row with no ordering; the two methods below filter this table in
			// memory.
			this.sql = "Select * from CYVORIA_Log ";
			this.dataTable = AccHelper.ExecuteDataTable(sql);

			return this.dataTable;
		}
		/// <summary>
		/// 获取{指定登陆日志}
		/// </summary>
		/// <param name="logID">登陆日志编号</param>
		/// <returns></returns>
		public DataRow GetLog(int logID)
		{
			// Loads the whole log table and uses DataTable.Select to return the first row with a
			// matching LogID, or null.
			dataTable = GetLog();
			if (dataTable != null)
			{
				dataRows = dataTable.Select("LogID=" + logID);
				if (dataRows != null && dataRows.Length > 0)
				{
					dataRow = dataRows[0];
				}
				else
				{
					dataRow = null;
				}
			}
			else
			{
				dataRow = null;
			}

			return dataRow;
		}
		/// <summary>
		/// 获取{指定会员编号的登陆日志}
		/// </summary>
		/// <param name="userID">会员编号</param>
		/// <returns></returns>
		public DataView GetUserLog(int userID)
		{
			dataTable = GetLog();//获取登陆日志

			if (dataTable != null)
			{
				// Clone copies only the schema, so the rows selected below are imported into an
				// empty table.
				DataTable dataTableTemp = dataTable.Clone();

				dataRows = dataTable.Select(" UserID = " + userID , " LoginDate desc ");
				// Keeps at most the 20 most recent logins, since the rows are sorted by LoginDate
				// descending.
				if (dataRows.Length > 20) {
					listCount = 20;
				}else{
					listCount = dataRows.Length;
				}
				for (int i = 0; i < listCount ; i ++)
				{
					dataTableTemp.ImportRow(dataRows[i]);
				}

				dataView = dataTableTemp.DefaultView;
			}
			else
			{
				dataView = null;
			}

			return dataView;
		}

		/// <summary>
		/// 插入登陆日志
		/// <param name="log">登陆日志对象</param>       
		/// </summary>
		public bool LogInsert(Log log)
		{
			#region 变量定义
			string insSql;
	
			// The parameter order matches the placeholder order, as Access binds OleDb parameters
			// by position.
			OleDbParameter[] param = new OleDbParameter[3] {new OleDbParameter("@UserID",log.UserID),
														   new OleDbParameter("@LoginIp",log.LoginIP),
														   new OleDbParameter("@LoginDate",log.LoginDate.ToString())};
			#endregion

			//mySql语句
			insSql = "Insert Into CYVORIA_Log([UserID], [LoginIp], [LoginDate]) values(@UserID, @LoginIp, @LoginDate)";
			
			AccHelper.ExecuteNonQuery(insSql,param);
			return true;
		}
		/// <summary>
		/// 修改登陆日志
		/// <param name="log">登陆日志对象</param>       
		/// </summary>
		public bool LogUpdate(Log log)
		{
			#region 变量定义
			string upSql;
	
			OleDbParameter[] param = new OleDbParameter[4] {new OleDbParameter("@LogID",log.ID),
														   new OleDbParameter("@UserID",log.UserID),
														   new OleDbParameter("@LoginIp",log.LoginIP),
														   new OleDbParameter("@LoginDate",log.LoginDate.ToString())};
			#endregion

			//mySql语句
			upSql = @"Update CYVORIA_Log Set [UserID] = @UserID, [LoginIp] = @LoginIp, [LoginDate] = @LoginDate  Where [LogID] = @LogID ";
			
			AccHelper.ExecuteNonQuery(upSql,param);
			return true;
		}
		/// <summary>
		/// 删除指定编号的登陆日志
		/// <param name="id">登陆日志ID</param>       
		/// </summary>
		public bool LogDelete(int id)
		{
			// Deletes by LogID, and the int id concatenates as digits.
			sql = "Delete * from CYVORIA_Log Where LogID=" + id;
			AccHelper.ExecuteNonQuery(sql);
			return true;
		}
		#endregion
		
		#region Linkgoods表相关
		/// <summary>
		/// 获取所有链接
		/// </summary>
		/// <returns></returns>
		public DataTable GetLink()
		{
			// Orders holds each link's display position; every link query here sorts on it
			// ascending.
			sql = "Select * from CYVORIA_Link Order By Orders asc";
			dataTable = AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}
		/// <summary>
		/// 获取指定编号的链接
		/// </summary>
		/// <returns></returns>
		public DataRow GetLink(Link lk)
		{
			sql = "Select * from CYVORIA_Link Where LinkID=" + lk.ID;
			dataRow = AccHelper.ExecuteDataRow(sql);
			return dataRow;
		}
		/// <summary>
		/// 获取文字链接
		/// </summary>
		/// <returns></returns>
		public DataTable GetLetterLink()
		{
			// LinkType 0 selects text links, and GetPicLink uses LinkType 1 for image links.
			sql = "Select * from CYVORIA_Link Where LinkType=0 Order By Orders asc";
			dataTable = AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}
		/// <summary>
		/// 获取图片链接
		/// </summary>
		/// <param name="topNum">获取个数</param>
		/// <returns></returns>
		public DataTable GetPicLink(int topNum)
		{
			// topNum is placed after Top, so it limits how many image links are returned.
			sql = "Select Top " + topNum + " * from CYVORIA_Link Where LinkType=1 Order By Orders asc";
			dataTable = AccHelper.ExecuteDataTable(sql);
			return dataTable;
		}
		
		#endregion
	}
}
