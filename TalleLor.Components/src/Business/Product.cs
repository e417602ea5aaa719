/*
 * Represents one product record and the operations around it, and hands every database read and
 * write to the inherited Provider. A product is filled either from a data row through InitData or
 * by id through the provider, then changed through its properties and saved with Insert or Update.
 * Image paths are kept as pipe-separated strings, and their split arrays are cached in bigImages
 * and smallImages, so the methods that change the strings also rebuild the arrays. Extension
 * attributes load lazily through the Extends getter and are written back with InsertExtend or
 * UpdateExtend. The search, paging and listing methods build a filter or choose flag arguments and
 * pass them to the provider.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Collections;
using Microsoft.Win32;
using TalleLor.Components.Utility;
using TalleLor.Components.DBProvider;

namespace TalleLor.Components.Business 
{
	/// <summary>
	///Product
	/// </summary>
	public class Product :DbBaseClass 
	{
		// 属性字段
		private int goodsID = 0;//产品编号，主键
		private int classID1 = 0;//绑定类别一级编号
		private int classID2 = 0;//绑定类别二级编号
        private int classID3 = 0; // 绑定类别三级编号
        private int classID4 = 0; // 绑定类别四级编号
        private int classID5 = 0; // 绑定类别五级编号
		private string goodsName ="";//产品名称
		private string goodsNumber ="";//产品型号
		private string goodsUnit ="";//产品单位
        private string tag = "";//产品标签
		private decimal marketPrice = new decimal(0);//产品市场价
		private decimal memberPrice = new decimal(0);//产品会员价
		private int viewCount = 0;//产品浏览次数
		private int bargainCount = 0;//产品成交件数
		private int goodsCount = 0;//产品库存
		private float goodsWeight = 0;//产品重量
		private bool goodsTop = false;//产品置顶
		/// <summary>
		/// The GoodsTop setter writes this same starting value back whenever the top flag is
		/// cleared.
		/// </summary>
		private DateTime goodsTopTime = new DateTime(2000,1,1);//产品置顶时间
		private bool goodsAlert = false;//产品库存不足提醒
		private int alertCount = 0;//提醒数量
		private bool goodsState = false;//产品上架
		private bool goodsAtSale = false;//产品特价
		private bool goodsBest = false;//产品推荐
		private string bigImgUrl = "";//大图片地址
		private string smallImgUrl = "";//小图片地址
		private string goodsIntro = "";//产品介绍
		private string keywords = "";//关键词
		private string description = "";//描述
		private DateTime joinDate = DateTime.Now;//添加时间
		private DateTime lastEditDate = DateTime.Now;//最后修改时间
		private DateTime lastUpdateDate = DateTime.Now;//人气更新时间
		private bool updated = false;//人气是否替换过

		/// <summary>
		/// Filled on first use, either by the Extends getter (with values read from the database)
		/// or by InitGoodsExtends and SetValue (with the plain extend list).
		/// </summary>
		private ProductExtend[] goodsExtends;//扩展属性

		/// <summary>
		/// The Title getter copies goodsName into this field when it is empty, so the fallback is
		/// stored and is not recomputed later.
		/// </summary>
		private string title=string.Empty;//标题，如果为空则显示商品名称
		
        private decimal basePrice;//基本价格
        private int feederID;
        private GoodsProvider goodsProvider;
        private bool isPresent = false;//是否组套商品
        private int groupID = 0;//所属组套商品编号

		/// <summary>
		/// These hold the cached split arrays of BigImgUrl and SmallImgUrl. The property setters do
		/// not clear them, so any code that rewrites the strings must also reassign the arrays.
		/// </summary>
		private string[] bigImages = null;
		private string[] smallImages = null;
		public Product() {
		    CheckCache();
		}

        /// <summary>
        /// 初始化从数据集
        /// </summary>
        /// <param name="drv"></param>
        public Product(DataRowView drv)
        {
            CheckCache();
            this.InitData(drv.Row);
        }

		/// <summary>
		/// Loads the row through the provider and keeps it in the inherited dataRow. If no row
		/// comes back, InitData sets haveError and the fields keep their defaults.
		/// </summary>
		public Product( int id) {
			CheckCache();
			this.dataRow = this.Provider.GetGoods( id);
			this.InitData(dataRow);
		}

		/// <summary>
		/// Copies every mapped column into the fields. Convert.ToInt32, ToBoolean and the other
		/// Convert calls throw on DBNull, so each of these columns must hold a value. A null row
		/// only sets the inherited haveError flag and leaves the current field values unchanged.
		/// </summary>
		public void InitData(DataRow dr) {
			if( dr!=null) {
				this.goodsID = Convert.ToInt32( dr["GoodsID"]);
				this.goodsName=dr["GoodsName"].ToString();
				this.classID1=Convert.ToInt32( dr["ClassID1"]);
				this.classID2=Convert.ToInt32( dr["ClassID2"]);
                this.classID3 = Convert.ToInt32(dr["ClassID3"]); // 绑定类别三级编号
                this.classID4 = Convert.ToInt32(dr["ClassID4"]); // 绑定类别四级编号
                this.classID5 = Convert.ToInt32(dr["ClassID5"]); // 绑定类别五级编号
				this.goodsNumber=dr["GoodsNumber"].ToString();
				this.goodsUnit=dr["GoodsUnit"].ToString();
				this.marketPrice=Convert.ToDecimal( dr["MarketPrice"]);
				this.memberPrice=Convert.ToDecimal( dr["MemberPrice"]);
				this.viewCount=Convert.ToInt32( dr["ViewCount"]);
				this.bargainCount=Convert.ToInt32( dr["BargainCount"]);
				this.goodsCount=Convert.ToInt32( dr["GoodsCount"]);
				this.goodsTop=Convert.ToBoolean( dr["GoodsTop"]);
				this.goodsTopTime=Convert.ToDateTime( dr["GoodsTopTime"]);
				this.goodsState=Convert.ToBoolean( dr["GoodsState"]);
				this.goodsAtSale=Convert.ToBoolean( dr["GoodsAtSale"]);
				this.goodsBest=Convert.ToBoolean( dr["GoodsBest"]);
				this.bigImgUrl=dr["BigImgUrl"].ToString();
				this.smallImgUrl=dr["SmallImgUrl"].ToString();
				this.goodsIntro=dr["GoodsIntro"].ToString();
				this.joinDate=Convert.ToDateTime( dr["Joindate"]);
				this.goodsAlert = Convert.ToBoolean(dr["GoodsAlert"]);
				this.goodsWeight = Convert.ToSingle(dr["GoodsWeight"]);
				// AlertCount, Updated, LastUpdateDate, LastEditDate, Description, Keywords,
				// BasePrice and FeederID go through their properties, so Description and Keywords
				// pass through Utils.GetFilterSql. Fields set directly, such as goodsName, are
				// stored as read.
				this.AlertCount=Convert.ToInt32( dr["AlertCount"]);
                this.Updated = Convert.ToBoolean(dr["Updated"]);
				this.LastUpdateDate = Convert.ToDateTime( dr["LastUpdateDate"]);
				this.LastEditDate = Convert.ToDateTime( dr["LastEditDate"]);
                this.Description = dr["Description"].ToString();
				this.Keywords=dr["Keywords"].ToString();
				// groupID is not read from the row, so it keeps the value it already had.
				this.title=dr["title"].ToString();
				this.BasePrice = Convert.ToDecimal(dr["BasePrice"]);
				this.FeederID = Convert.ToInt32(dr["FeederID"]);
				this.isPresent = Convert.ToBoolean(dr["IsPresent"]);
                this.tag = dr["tag"].ToString();
			} else {
				this.haveError = true;
			}
		}

		/// <summary>
		/// Replaces the placeholder tokens with this product's current values. $GoodsImage$ takes
		/// the whole bigImgUrl string, which can hold several paths joined by '|'. A null content
		/// throws on the first Replace.
		/// </summary>
		public string ReplaceContent(string content) {
			content=content.Replace("$SmallImgUrl$", this.smallImgUrl.ToString());
			content=content.Replace("$MarketPrice$", this.marketPrice.ToString());
			content=content.Replace("$MemberPrice$", this.memberPrice.ToString());
			content=content.Replace("$GoodsImage$", this.bigImgUrl);
			content=content.Replace("$GoodsName$", this.goodsName);
			content=content.Replace("$GoodsID$", this.goodsID.ToString());
            content = content.Replace("$ImgHref$", UrlLink.GetProductLink(this.goodsID.ToString()));
			return content;
		}

		/// <summary>
		/// Reloads this instance from dr before substituting. With a null dr, InitData only sets
		/// haveError, so the tokens are filled from the values the instance already held.
		/// </summary>
		public string ReplaceContent(DataRow dr, string content) {
			this.InitData(dr);
			content=this.ReplaceContent( content);
			return content;
		}

		#region 商品管理
		/// <summary>
		/// 得到所有商品数量
		/// </summary>
		/// <returns></returns>
		public static int GetGoodsCount() {
			// A temporary instance is created only to reach the provider from a static method.
			Product pro = new Product();
			return pro.Provider.GetGoodsCount();
		}

		/// <summary>
		/// 得到库存低于设定值的商品数量
		/// </summary>
		/// <returns></returns>
		public static int GetGoodsAlertCount() {
			Product pro = new Product();
			return pro.Provider.GetGoodsAlertCount();
		}

		/// <summary>
		/// 删除商品
		/// </summary>
		/// <returns></returns>
		new public bool Delete() {
			// Deletes by the ID currently set on this instance; an unsaved product has ID 0.
			return this.Delete(this.ID);
        }

		/// <summary>
		/// 删除商品
		/// </summary>
		/// <returns></returns>
		new public bool Delete(int id) {
			bool res;
			res=this.Provider.GoodsDelete(id);
			this.MoveCache();
			return res;
        }
		new public bool Delete(string _id)
		{
            bool res;
            res = this.Provider.GoodsDelete(_id);
            this.MoveCache();
            return res;
        }
		#region 扩展属性

		/// <summary>
		/// 初始化扩展属性列表(只是初始化扩展项)
		/// </summary>
		/// <param name="dr"></param>
		public void InitGoodsExtends(DataRow dr) {
			// The full extend list is fetched only when none is cached yet. Every cached item's
			// Value is then overwritten from dr, whatever filled the list before.
			ProductExtend goodsExtend = new ProductExtend();
			if(this.goodsExtends==null)
                this.goodsExtends = goodsExtend.GetGoodsExtends();
			for(int i=0;i<this.goodsExtends.Length;i++) {
				this.goodsExtends[i].Value=goodsExtends[i].GetValue(dr);
			}
		}

		/// <summary>
		/// 得到商品分类的扩展属性，并且给Value赋值
		/// </summary>
		/// <param name="bl">是否得到全部扩展属性，还是有效的扩展属性</param>
		/// <returns></returns>
		public ProductExtend[] GetGoodsExtends(bool bl) {
			// The extend definitions are chosen from all five class levels in ClassIDs, and bl
			// selects all of them or only the valid ones. The product's extend row is fetched once
			// and handed to each item's GetValue.
			ProductExtend goodsExtend = new ProductExtend();
			ProductExtend[] res= goodsExtend.GetExtendsFromRows(goodsExtend.GetGoodsClassExtends(this.ClassIDs,bl));
			DataRow dr=this.Provider.GetExtendValue(this);
			for(int i=0;i<res.Length;i++) {
				res[i].GetValue(dr);
			}
			return res;
		}

		/// <summary>
		/// Looks for the first extend whose FieldName matches exactly (case-sensitive) and sets its
		/// Value. A name that matches nothing is ignored without any error.
		/// </summary>
		public void SetValue(string fieldName, string val) {
			ProductExtend goodsExtend = new ProductExtend();
			if(this.goodsExtends==null)
				this.goodsExtends = goodsExtend.GetGoodsExtends();
			for(int i=0;i<this.goodsExtends.Length;i++) {
				if(this.goodsExtends[i].FieldName == fieldName) {
					this.goodsExtends[i].Value = val;
					break;
				}
			}

		}

		/// <summary>
		/// 插入扩展属性值
		/// </summary>
		/// <returns></returns>
		public bool InsertExtend() {
			return this.Provider.ExtendInsert(this);
		}

		/// <summary>
		/// 修改扩展属性信息
		/// </summary>
		/// <returns></returns>
		public bool UpdateExtend() {
			return this.Provider.ExtendUpdate(this);
		}

		/// <summary>
		/// 初始化前端界面扩展属性
		/// </summary>
		private void InitGoodsExtends() {
			// goodsExtends must be assigned before InitExtendValueFromDataBase runs, because that
			// method reads Extends. If the field were still null, the getter would call this
			// method again.
			ProductExtend goodsExtend = new ProductExtend();
			this.goodsExtends = goodsExtend.GetGoodsExtends();
			this.InitExtendValueFromDataBase();
		}


		/// <summary>
		/// 扩展属性，从数据库中取出值
		/// </summary>
		private void InitExtendValueFromDataBase() {
			DataRow dr=null;
			// An unsaved product (ID 0) skips the database lookup, and each extend receives a null
			// row instead.
			if(this.goodsID!=0)
				dr = this.Provider.GetExtendValue(this);

			for(int i=0;i<this.Extends.Length;i++) {
				this.Extends[i].GetValue(dr);
			}
		}



		/// <summary>
		/// 修改扩展属性
		/// </summary>
		/// <param name="main"></param>
		/// <returns></returns>
		public bool UpdateExtend(System.Web.UI.Control main) {
			// Every extend first reads its value from the controls under main, and then all the
			// values are saved in one provider call.
			for(int i=0;i<this.Extends.Length;i++) {
				this.Extends[i].GetValue( main);
			}
			return this.UpdateExtend();
		}
		#endregion
		#endregion

		#region 人气更新&同步更新

		/// <summary>
		/// 得到当前最大的产品编号
		/// </summary>
		/// <returns></returns>
		public int GetMaxGoodsID() {
			return this.Provider.GetMaxGoodsID();
		}

        public DataTable GetNoUpdatedGoods(int top)
        {
            // A null result from the provider becomes an empty table, so callers can read Rows
            // without a null check.
            DataTable dt = this.Provider.GetNoUpdatedGoods(top);
            if(dt==null)
                dt = new DataTable();
            return dt;
		}

        /// <summary>
        /// ids must hold at least one element. With an empty array the string is empty and
        /// Substring(0, -1) throws. Example: {3, 8} builds "3,8," and is trimmed to "3,8", which is
        /// split back into {"3", "8"} for the provider.
        /// </summary>
        public void UpdateGoodsUpdated(int[] ids)
        {
			StringBuilder sb = new StringBuilder();
			for(int i=0;i<ids.Length;i++) {
				sb.Append(ids[i].ToString()+",");
			}
			string str = sb.ToString();
			str = str.Substring(0,str.Length-1);
			this.Provider.UpdateGoodsUpdated(str.Split(','));
			this.MoveCache();

		}
		#endregion

		/// <summary>
		/// 得到所有商品，用来给DataGrid绑定
		/// </summary>
		/// <returns></returns>
		public DataTable GetGoods() {
			dataTable=this.Provider.GetAllGoodsAndExtend();
			return dataTable;
		}

		public PageDataSource GetGoodsByPaged(string sortString, bool isSearch, int pageSize, int currentPage) {
			// The filter starts with "1=1" so that each optional clause can begin with " and". It
			// is stored in the inherited rowFilter and stays there after the call.
			this.rowFilter="1=1 ";
			if(isSearch) {
				// The chosen class can sit at any level of the product. Example: ClassID1 = 5 adds
				// "(ClassID1 = 5 or ClassID2 = 5 or ClassID3 = 5 or ClassID4 = 5 or ClassID5 =
				// 5)".
				if(this.ClassID1!=0) { 
                    this.rowFilter+=" and  (ClassID1 = "+this.ClassID1+" or ClassID2 = "+this.ClassID1+" or ClassID3 = "
                        + ClassID1 + " or ClassID4 = " + ClassID1 + " or ClassID5 = " + ClassID1 + ") ";
				}
				// The search text is matched as a substring of either the name or the model
				// number. Example: Name "tv" adds "GoodsName like '%tv%' or GoodsNumber like
				// '%tv%'".
				if(this.Name!=null && this.Name.Trim()!="") {
					this.rowFilter+=" and  (GoodsName like '%"+Name+"%' or GoodsNumber like '%"+Name+"%')";
				}
			}
			if(sortString==null || sortString=="") {
				// The default sort refers to the alias "g", so it relies on the provider's query
				// naming the goods table that way.
				sortString="g.GoodsID DESC";
			}
			return this.Provider.GetGoodsByPaged(this.rowFilter, sortString, pageSize, currentPage);
		}

		/// <summary>
		/// 得到销售量前三的产品
		/// </summary>
		/// <returns></returns>
		public DataTable GetGoodsSaleTop() {
			// Passes -1 as the count and leaves the size of the result to the provider.
			return this.Provider.GetGoodsSaleTop(-1);
		}

		/// <summary>
		/// 得到销售量靠前的指定数量的产品
		/// </summary>
		/// <returns></returns>
		public DataTable GetGoodsSaleTop(int topNum) {
			return this.Provider.GetGoodsSaleTop(topNum);
		}

		/// <summary>
		/// Every SearchGoods overload ends in Provider.SearchGoods. The shorter overloads fill in
		/// defaults: topNum -1, ext null, isSearchSubClass true and showPresent 3.
		/// </summary>
		public PageDataSource SearchGoods(int classID, string key, string recommend, string sale, double minPrice, double maxPrice, string joinDateStart, string joinDateEnd, int pageSize, int currentPage) {
			return this.SearchGoods(classID, key, recommend, sale, minPrice, maxPrice, joinDateStart, joinDateEnd, null, pageSize, currentPage);
		}

        public PageDataSource SearchGoods(int topNum, int classID, string key, string recommend, string sale, double minPrice, double maxPrice, string joinDateStart, string joinDateEnd, int pageSize, int currentPage)
        {
			// Takes a topNum but no ext, so it calls the provider directly with ext null and the
			// same subclass and showPresent defaults.
			return this.Provider.SearchGoods(topNum, classID, key, recommend, sale, minPrice, maxPrice, joinDateStart, joinDateEnd, null,true,3,  pageSize, currentPage);
		}

		public PageDataSource SearchGoods(int classID, string key, string recommend, string sale, double minPrice, double maxPrice, string joinDateStart, string joinDateEnd, Hashtable ext,  int pageSize, int currentPage) {
			return this.SearchGoods(classID, key, recommend, sale, minPrice, maxPrice, joinDateStart, joinDateEnd, ext, true,3,  pageSize, currentPage);
		}
        
        public PageDataSource SearchGoods(int classID, string key, string recommend, string sale, double minPrice, double maxPrice, string joinDateStart, string joinDateEnd, Hashtable ext,bool isSearchSubClass, int showPresent, int pageSize, int currentPage)
        {
            return this.SearchGoods(-1, classID, key, recommend, sale, minPrice, maxPrice, joinDateStart, joinDateEnd, ext, isSearchSubClass, showPresent, pageSize, currentPage);
        }

        public PageDataSource SearchGoods(int topNum, int classID, string key, string recommend, string sale, double minPrice, double maxPrice, string joinDateStart, string joinDateEnd, Hashtable ext, bool isSearchSubClass, int showPresent, int pageSize, int currentPage)
        {
            return this.Provider.SearchGoods(topNum, classID, key, recommend, sale, minPrice, maxPrice, joinDateStart, joinDateEnd, ext, isSearchSubClass, showPresent, pageSize, currentPage);
        }

		public PageDataSource SearchGoods(int classID, string key, int pageSize, int currentPage) {
			// Only class and keyword filter the search. The flags and dates are null, and -1 is
			// passed for both price bounds.
			return this.SearchGoods(classID, key, null, null, -1, -1, null, null, pageSize, currentPage);
		}
        
		/// <summary>
		/// 得到特价产品数据集合
		/// </summary>
		/// <param name="topNum">显示条数</param>
		/// <returns></returns>
		public DataTable GetSaleGoodsDataTable(int topNum) {
            // "1" in the sale position limits the search to sale items. topNum serves both as the
            // limit and as the page size, and only page 1 is read. A result without a DataSource
            // gives an empty table.
            PageDataSource ds = this.SearchGoods(topNum, -1, null, null, "1", -1, -1, null, null, topNum, 1);
			return ds.DataSource==null?new DataTable():ds.DataSource;
		}

        public DataView GetSaleGoods(int topNum)
        {
            // The table and its DefaultView are kept in the inherited dataTable and dataView
            // fields, and that view is returned.
            this.dataTable = this.GetSaleGoodsDataTable(topNum);
			if(dataTable!=null) {
				this.dataView = dataTable.DefaultView;
			} else {
				this.dataView = null;
			}
			return this.dataView;
		}

		public DataTable GetCommendGoodsDataTable(int topNum) {
            // Same call as GetSaleGoodsDataTable, except that "1" goes in the recommend position
            // instead of sale.
            PageDataSource ds = this.SearchGoods(topNum, -1, null, "1", null, -1, -1, null, null, topNum, 1);
			return ds.DataSource==null?new DataTable():ds.DataSource;
		}


		public DataTable GetCommendGoods(int topNum) {
			return this.GetCommendGoodsDataTable(topNum);
		}

		/// <summary>
		/// 修改产品
		/// </summary>
		public void Update() {
			// Writes every field of this product through the provider. Use this rather than
			// Update(int), which only touches the view count.
			this.Provider.GoodsUpdate(this);
			this.MoveCache();
		}

		/// <summary>
		/// 修改产品浏览信息
		/// </summary>
		public void Update(int id) {
			this.Provider.GoodsViewCountUpdate(id);
		}

		/// <summary>
		/// 批量修改产品属性
		/// </summary>
		public void Update(string ids, string isTop, string isRecommend, string isSale, string goodsEnable)
		{
			// ids and the flag strings go to the provider as given, with no parsing here.
			this.Provider.GoodsUpdate(ids, isTop, isRecommend, isSale, goodsEnable);
		}
		
		/// <summary>
		/// 添加产品
		/// </summary>
		public void Insert() {
			this.Provider.GoodsInsert(this);
			this.MoveCache();
		}

        public DataTable GetNewGoods(Int32 topNum)
        {
            // No flag filters are set, so the result is simply the first topNum rows in the
            // provider's order, read as page 1.
            PageDataSource ds = this.SearchGoods(topNum, -1, null, null, null, -1, -1, null, null, topNum, 1);
            DataTable dt = new DataTable();
            if(ds.DataSource!=null) dt=ds.DataSource;
			return dt;
		}

		public DataTable GetGoods(string[] ids) {
			return this.Provider.SearchGoods(ids);
		}

		/// <summary>
		/// 检查货号是否存在
		/// </summary>
		public bool CheckHaveGoodsNumber() {
			// A blank model number is treated as not taken and never reaches the database. The
			// second provider argument is true only for a product without an ID yet.
			if(this.GoodsNumber.Trim()=="") {
				return false;
			}
			return this.Provider.CheckHaveGoodsNumber(this, this.ID==0);
		}

		/// <summary>
		/// Parses "name:value" pairs separated by ';'. Full-width ';' and ':' are converted first,
		/// and names are matched to extends without regard to case. Example: "Color:Red;size:L"
		/// gives { "&lt;Color extend ID&gt;": "Red", "&lt;Size extend ID&gt;": "L" }.
		/// </summary>
		public Hashtable GetExtendHash(string extendStr) {
			if(extendStr==null) extendStr="";
			extendStr = extendStr.Replace('；',';').Replace('：',':');
			Hashtable ht = new Hashtable();
			string[] exts = extendStr.Split(';');
			foreach(string s in exts) {
				string[] ext = s.Split(':');
				// Segments without exactly one ':' are skipped, as are names that match no extend.
				// If a name appears twice, the later value overwrites the earlier one.
				if(ext.Length==2) {
					for(int i=0;i<this.Extends.Length;i++) {
						if(string.Compare(ext[0], this.Extends[i].Name, true)==0) {
							ht[this.Extends[i].ID.ToString()] = ext[1];
							break;
						}
					}
				}
			}
			// Returns null rather than an empty table when nothing matched, including for null or
			// empty input.
			if(ht.Count==0) ht = null;
			return ht;
		}

		public void InitSmallImgUrlByBigImgUrls() {
			// Rebuilds the whole small-image list from the big images, one entry per big image at
			// the same index, and then rewrites both pipe strings.
			this.smallImages = new string[this.BigImages.Length];
			for(int i=0;i<this.BigImages.Length;i++) {
				this.smallImages[i] = SFile.GetSmallImageNameForUrl(this.BigImages[i]);
			}
			this.InitImageString();
		}

		public void SetGoodsIsPresent(string goodsIDs, bool _isPresent) {
			this.Provider.SetGoodsIsPresent(goodsIDs, _isPresent);
		}

        /// <summary>
        /// 获取前N个相关商品的购买记录
        /// </summary>
        /// <param name="count">显示前N个</param>
        /// <returns></returns>
        public DataTable GetUserBoughtGoods(int count)
        {
            // Uses this product's own ID. The overload below takes the ID as an argument.
            return this.Provider.GetUserBoungthGoods(this.goodsID, count);
        }

        public DataTable GetUserBoughtGoods(int gid, int count)
        {
            return this.Provider.GetUserBoungthGoods(gid, count);
        }

        /// <summary>
        /// Builds a fixed set of cart columns and copies each value into it as a string. Assigning
        /// a string to an Int32 column makes the DataRow convert it.
        /// </summary>
        public static DataTable GetShopCartGoods(string[] ids)
        {
        	Product p = new Product();
			DataTable dt = p.GetGoods(ids);
			DataTable newdt = new DataTable();
			newdt.Columns.Add("GoodsID", System.Type.GetType("System.Int32"));
			newdt.Columns.Add("GoodsNumber", System.Type.GetType("System.String"));
			newdt.Columns.Add("GoodsName", System.Type.GetType("System.String"));
			newdt.Columns.Add("GoodsUnit", System.Type.GetType("System.String"));
			newdt.Columns.Add("MarketPrice", System.Type.GetType("System.String"));
			newdt.Columns.Add("MemberPrice", System.Type.GetType("System.String"));
			newdt.Columns.Add("GoodsWeight", System.Type.GetType("System.String"));
			newdt.Columns.Add("GoodsCount", System.Type.GetType("System.String"));
			newdt.Columns.Add("ClassID1", System.Type.GetType("System.Int32"));
			newdt.Columns.Add("ClassID2", System.Type.GetType("System.Int32"));
            newdt.Columns.Add("ClassID3", System.Type.GetType("System.Int32")); // 绑定类别三级编号
            newdt.Columns.Add("ClassID4", System.Type.GetType("System.Int32")); // 绑定类别四级编号
            newdt.Columns.Add("ClassID5", System.Type.GetType("System.Int32")); // 绑定类别五级编号
			newdt.Columns.Add("BasePrice", System.Type.GetType("System.String"));
			newdt.Columns.Add("FeederID", System.Type.GetType("System.Int32"));

			if(dt != null) {
				DataRow nr;
				DataView dv=dt.DefaultView;
				for(int i=0;i<dv.Count;i++)
				{
					// A product with a cookie entry under its ID gets one row for each entry in
					// that array, with the entry appended to the name. Example: entries {"red",
					// "blue"} for "Shirt" give "Shirt (red)" and "Shirt (blue)".
					if(Cookie.GetCookieKey(dv[i]["GoodsID"].ToString())!=null)
					{
						for(int j=0;j<Cookie.GetCookieKey(dv[i]["GoodsID"].ToString()).Length;j++)
						{
							nr = newdt.NewRow();
							foreach(DataColumn dc in newdt.Columns) {
								nr[dc] = dv[i][dc.ToString()].ToString();
							}
							nr["GoodsName"]=nr["GoodsName"].ToString()+" ("+Cookie.GetCookieKey(dv[i]["GoodsID"].ToString())[j]+")";
							newdt.Rows.Add(nr);
						}
					}
					else
					{
						// Without a cookie entry, one row is added. A column that fails to copy is
						// written out through Utils.Write and left empty, while the other columns
						// are still filled.
						nr = newdt.NewRow();
						foreach(DataColumn dc in newdt.Columns) {
							try
							{
								nr[dc] = dv[i][dc.ToString()].ToString();
							}
							catch
							{
								Utils.Write(dc.ToString());
							}
						}
						newdt.Rows.Add(nr);
					}
				}
			}
			return newdt;
        }
		
		private void CheckCache() {
			// Every constructor calls this, so the inherited isCache is false on every Product
			// instance.
			this.isCache = false;
		}
		
		/// <summary>
		/// 移动数据到缓存
		/// </summary>
		private void MoveCache() {
		}
		#region 属性
		/// <summary>
		/// 产品编号，主键，自动增长
		/// </summary>
		public int ID {
			get { return goodsID; }
			set { goodsID=value;}
		}

		/// <summary>
		/// 绑定类别一级编号
		/// </summary>
		public int ClassID1 {
			get { return classID1; }
			set { classID1=value;}
		}

		/// <summary>
		/// 绑定类别二级编号
		/// </summary>
		public int ClassID2 {
			get { return classID2; }
			set { classID2=value;}
		}

		/// <summary>
		/// 绑定类别三级编号
		/// </summary>
		public int ClassID3 {
            get { return classID3; }
            set { classID3 = value; }
        }

        /// <summary>
        /// 绑定类别四级编号
        /// </summary>
        public int ClassID4
        {
            get { return classID4; }
            set { classID4 = value; }
        }

        /// <summary>
        /// 绑定类别五级编号
        /// </summary>
        public int ClassID5
        {
            get { return classID5; }
            set { classID5 = value; }
        }

        /// <summary>
        /// Builds a new array on each read, in level order from ClassID1 to ClassID5. Changing its
        /// elements does not change the product.
        /// </summary>
        public int[] ClassIDs
        {
            get
            {
                int[] ids = new int[5];
                ids[0] = this.ClassID1;
                ids[1] = this.ClassID2;
                ids[2] = this.ClassID3;
                ids[3] = this.ClassID4;
                ids[4] = this.ClassID5;
                return ids;
            }
        }
		
		/// <summary>
		/// 产品名称
		/// </summary>
		public string Name {
			get { return goodsName; }
			// The value passes through Utils.GetFilterSql before it is stored, as it does for
			// GoodsNumber, GoodsUnit, BigImgUrl, GoodsIntro, Keywords and Description.
			set { goodsName=Utils.GetFilterSql(value);}
		}
		
		/// <summary>
		/// 产品型号
		/// </summary>
		public string GoodsNumber {
			get { return goodsNumber; }
			set { goodsNumber=Utils.GetFilterSql(value);}
		}
		
		/// <summary>
		/// 产品单位
		/// </summary>
		public string GoodsUnit {
			get { return goodsUnit; }
			set { goodsUnit=Utils.GetFilterSql(value);}
		}

		/// <summary>
		/// 产品市场价
		/// </summary>
		public decimal MarketPrice {
			get { return marketPrice; }
			set { marketPrice=value;}
		}
		
		/// <summary>
		/// 产品会员价
		/// </summary>
		public decimal MemberPrice {
			get { return memberPrice; }
			set { memberPrice=value;}
		}
		


		/// <summary>
		/// 产品浏览次数
		/// </summary>
		public int ViewCount {
			get { return viewCount; }
			set { viewCount=value;}
		}
		
		/// <summary>
		/// 产品成交件数
		/// </summary>
		public int BargainCount {
			get { return bargainCount; }
			set { bargainCount=value;}
		}
		
		/// <summary>
		/// 产品存库
		/// </summary>
		public int GoodsCount {
			get { return goodsCount; }
			set { goodsCount=value;}
		}

		/// <summary>
		/// 产品重量
		/// </summary>
		public float GoodsWeight {
			get { return goodsWeight; }
			set { goodsWeight=value;}
		}
		
		/// <summary>
		/// 产品置顶
		/// </summary>
		public bool GoodsTop {
			get { return goodsTop; }
			// Clearing the flag resets the top time. Setting the flag to true leaves the time
			// unchanged, so the caller must set GoodsTopTime as well. InitData writes the field
			// directly, which keeps the loaded time.
			set {
				goodsTop=value;
				if(!goodsTop) {
					this.GoodsTopTime=new DateTime(2000, 1, 1);
				}
			}
		}
		
		/// <summary>
		/// 产品置顶时间
		/// </summary>
		public DateTime GoodsTopTime {
			get { return goodsTopTime; }
			set { goodsTopTime=value;}
		}
		
		/// <summary>
		/// 产品库存不足提醒
		/// </summary>
		public bool GoodsAlert {
			get { return goodsAlert; }
			set { goodsAlert=value;}
		}

		/// <summary>
		/// 提醒数量
		/// </summary>
		public int AlertCount {
			get { return alertCount; }
			set { alertCount=value;}
		}
		
		/// <summary>
		/// 产品上架
		/// </summary>
		public bool GoodsState {
			get { return goodsState; }
			set { goodsState=value;}
		}
		
		/// <summary>
		/// 产品特价
		/// </summary>
		public bool GoodsAtSale {
			get { return goodsAtSale; }
			set { goodsAtSale=value;}
		}
		
		/// <summary>
		/// 产品推荐
		/// </summary>
		public bool GoodsBest {
			get { return goodsBest; }
			set { goodsBest=value;}
		}
		
		/// <summary>
		/// 大图片地址
		/// </summary>
		public string BigImgUrl {
			get { return bigImgUrl; }
			set { bigImgUrl=Utils.GetFilterSql(value);}
		}

		/// <summary>
		/// 标签
		/// </summary>
		public string Tag
		{
			get { return tag; }
			set { tag = value; }
		}
		
		/// <summary>
		/// Used for both the big and the small strings. An empty string gives a one-element array
		/// holding "", so the arrays are never empty.
		/// </summary>
		private string[] InitBigImages(string bigImagesStr) {
			return bigImagesStr.Split('|');
		}

		public void InitImageString() {
			// Writes the current arrays back into the strings but leaves the arrays as they are.
			// Null elements become empty segments in the joined string.
			this.BigImgUrl = string.Join("|", BigImages);
			this.SmallImgUrl = string.Join("|", SmallImages);
		}

		public void DeleteImage(string path) {
			StringBuilder sb = new StringBuilder();
			StringBuilder sbs = new StringBuilder();

			// Matching ignores case. Every entry equal to path is removed together with the small
			// image at the same index, and the surviving pairs are collected with a trailing '|'.
			for(int i=0;i<this.BigImages.Length && i<this.SmallImages.Length; i++) {
				if(string.Compare(this.BigImages[i], path, true)==0) {
					this.BigImages[i]=null;
					this.SmallImages[i]=null;
				}
				if(this.BigImages[i]!=null) {
					sb.Append(this.BigImages[i] + "|");
					sbs.Append(this.SmallImages[i] + "|");
				}

			}
			string str = sb.ToString();
			// Drops the trailing '|'. Example: "a.jpg|c.jpg|" becomes "a.jpg|c.jpg", and that
			// string is split again to rebuild the cached arrays.
			if(str.Length>1)
				str=str.Substring(0, str.Length-1);
			this.BigImgUrl=str;
			this.bigImages = this.InitBigImages(this.BigImgUrl);

			str = sbs.ToString();
			if(str.Length>1)
				str=str.Substring(0, str.Length-1);
			this.SmallImgUrl = str;
			this.smallImages = this.InitBigImages(this.SmallImgUrl);

		}

		public void AddImage(string path) {
			// Adding stops once the split list already holds more than 20 entries. A path that is
			// already present (ignoring case) is not added again.
			if(this.BigImages.Length>20) return;
			bool isExists=false;
			for(int i=0;i<this.BigImages.Length;i++) {
				if(string.Compare(this.BigImages[i],path, true)==0) {
					isExists=true;
					break;
				}
			}
			if(!isExists) {
				// The separator is added only when a URL is already stored, so the first image
				// does not start with '|'. Big and small strings are extended together to keep
				// their indexes aligned.
				if(this.BigImgUrl.Length>1) {
					this.BigImgUrl+="|";
					this.SmallImgUrl+="|";
				}
				this.BigImgUrl+=path;
				this.SmallImgUrl += SFile.GetSmallImageNameForUrl(path);
				this.bigImages = this.InitBigImages(this.BigImgUrl);
				this.smallImages = this.InitBigImages(this.SmallImgUrl);
			} 
		}

		public string[] BigImages {
			get{ 
				if(this.bigImages==null) {
					// Split lazily from BigImgUrl on first read and cached after that. Later
					// changes to BigImgUrl made through the setter alone are not seen here.
					bigImages = this.InitBigImages(BigImgUrl);
				}
				return bigImages;
			}
		}

		public string[] SmallImages {
			get{ 
				if(this.smallImages==null) {
					this.smallImages = this.InitBigImages(SmallImgUrl);
				}
				return smallImages;
			}
		}
		
		/// <summary>
		/// 小图片地址
		/// </summary>
		public string SmallImgUrl {
			get { return smallImgUrl; }
			set { smallImgUrl=value;}
		}
		
		/// <summary>
		/// 人气是否更新过
		/// </summary>
		public bool Updated {
			get { return updated; }
			set { updated=value;}
		}

        public DateTime LastEditDate
        {
			get { return lastEditDate; }
			set { lastEditDate=value;}
		}

        public DateTime LastUpdateDate {
			get { return lastUpdateDate; }
			set { lastUpdateDate=value;}
		}

		/// <summary>
		/// 获取大图片相对于前台控件的路径
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public string GetBigImgUrlForControl(string path) {
			// Prefixes "../../", turns backslashes into slashes and merges "//" pairs. Example:
			// "upload\a.jpg" becomes "../../upload/a.jpg", and "/img/a.jpg" becomes
			// "../../img/a.jpg".
			return ("../../"+path).Replace("\\","/").Replace("//","/");
		}

		/// <summary>
		/// 获得当前产品第一张大图片在前台控件调用的路径
		/// </summary>
		/// <returns></returns>
		public string GetBigImgUrlForControl() {
			// Uses the first entry of BigImages. With no images stored, that entry is "" and the
			// result is "../../".
			return GetBigImgUrlForControl(this.BigImages[0]);
		}

		/// <summary>
		/// 获取小图片相对于前台控件的路径
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public string GetSmallImgUrlForControl(string path) {
			return ("../../"+path).Replace("\\","/").Replace("//","/");
		}

		/// <summary>
		/// 获得当前产品第一张小图片在前台控件调用的路径
		/// </summary>
		/// <returns></returns>
		public string GetSmallImgUrlForControl() {
			return GetSmallImgUrlForControl(this.SmallImages[0]);
		}
		/// <summary>
		/// 产品介绍
		/// </summary>
		public string GoodsIntro {
			get { return goodsIntro; }
			set { goodsIntro=Utils.GetFilterSql(value);}
		}

		/// <summary>
		/// 产品介绍(去掉UeditHtml标签)
		/// </summary>
		public string GoodsIntroNoHtml {
			get {
				// Removes the markup with Utils.DeHtml on each read, with no caching.
				return Utils.DeHtml(this.GoodsIntro);
			}
		}
		
		/// <summary>
		/// 关键词
		/// </summary>
		public string Keywords {
			get { return keywords; }
			set { keywords=Utils.GetFilterSql(value);}
		}

		/// <summary>
		/// 描述
		/// </summary>
		public string Description {
			get { return description; }
			set { description=Utils.GetFilterSql(value);}
		}
		
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime JoinDate {
			get { return joinDate; }
			set { joinDate=value;}
		}

		/// <summary>
		/// 扩展属性
		/// </summary>
		public ProductExtend[] Extends {
			get {
				// The first read loads the extend list along with the values stored for this
				// product (none if ID is 0). After that, the cached array is returned.
				if(this.goodsExtends==null)
					this.InitGoodsExtends();
				return this.goodsExtends;
			}
		}

		/// <summary>
		/// title中显示的名称
		/// </summary>
		public string Title {
			get {
				// An empty title falls back to the product name and is stored, so later name
				// changes do not reach Title until it is set again.
				if(this.title==""){
					this.title=this.goodsName;
				}
				return this.title;
			}
			set {
				// Trimmed on assignment, so a null value throws.
				this.title=value.Trim();
			}
		}

		/// <summary>
		/// 基本价格
		/// </summary>
		public decimal BasePrice {
			get { return basePrice; }
			set { basePrice=value;}
		}

        public int FeederID
        {
			get { return feederID; }
			set { feederID=value;}
		}

        /// <summary>
        /// 产品供应商
        /// </summary>
        public GoodsProvider GoodsProvider {
            get
            {
                // Created once, on first read, and only when FeederID is nonzero; otherwise null
                // is returned. A FeederID changed later does not replace an instance that was
                // already created.
                if (goodsProvider == null && FeederID!=0)
                {
					goodsProvider = new GoodsProvider(this.FeederID);
                }
                return goodsProvider;
            }
        }
        /// <summary>
        /// 是否为组套商品
        /// </summary>
        public bool IsPresent {
			get { return isPresent; }
			set { isPresent=value;}
		}
        
		/// <summary>
		/// 组编号
		/// </summary>
		public int GroupId
		{
			get { return groupID; }
			set { groupID = value; }
		}
		#endregion
	}
}
