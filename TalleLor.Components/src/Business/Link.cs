/*
 * Represents one link record and loads link lists, either straight from Provider or from one
 * shared table of all links held in Cache. Each constructor first reads whether caching is on for
 * links. When caching is on, the whole link table is fetched once through Provider.GetLink() and
 * stored under a host-specific key, and single records, letter links and picture links are
 * filtered from it with DataTable.Select. Insert, Update, Delete and SwitchLink write through
 * Provider and then evict that cached table, so the next read reloads it. The inherited dataRow,
 * dataTable and dataRows fields serve as scratch state, so each call overwrites what the last one
 * left there.
 */
using System;
using System.Data;
using TalleLor.Components.Utility;
namespace TalleLor.Components.Business
{
	public class Link:DbBaseClass
	{
        /// <summary>
        /// 友情链接类
        /// </summary>
		private int linkID=0;
		private string linkName="";
		private string linkTitle="";
		private int linkType=0;
		private string linkURL="";
        private int orders=0;

        /// <summary>
        /// 缓存中链接数据的键名
        /// </summary>
        private string dataLink = Utils.GetHostName() + "_dataLink";

        /// <summary>
        /// 类的构造方法
        /// </summary>
		public Link()
		{
			CheckCache();
		}

		/// <summary>
		/// Loads the link with this id into the fields. If no row is found, haveError is set
		/// instead and the fields keep their defaults.
		/// </summary>
		public Link(int id)
		{
			// Must run first because the branch below depends on isCache.
			CheckCache();
			linkID=id;
			if(isCache)
			{
				dataRow=LinkCache();
			}
			else
			{
                dataRow = Provider.GetLink(this);
			}
			// A null row does not throw here; it only sets haveError.
			InitData(dataRow);
		}

        
		/// <summary>
        /// 缓存中有就从缓存提取
        /// </summary>
		private DataRow LinkCache()
		{
			InitData();
            if(dataTable!=null)
			{
                // The id is an int, so the filter text is always numeric; id 5 becomes "LinkID=5".
                // Only the first match is used.
                dataRows=dataTable.Select("LinkID="+linkID);//从缓存中取出对应的链接
                if(dataRows.Length>0)
				{
                    dataRow = dataRows[0];
                   
				}
				
			}
			return dataRow;
		}

		/// <summary>
		/// Fills dataTable from the cache entry, or on a miss from Provider and caches it. A null
		/// result from Provider is not cached, so the next call queries again.
		/// </summary>
		private void InitData()
		{
            dataCache = Cache.GetCache(dataLink);
            if (dataCache != null)
            {
               dataTable=(DataTable)dataCache;
            }
            else
            {
                dataTable = Provider.GetLink();
                if (dataTable != null)
                {
                    Cache.AddCache(dataLink, dataTable);//缓存中没有就把数据加到缓存中
                }
            }
        }

        private void InitData(DataRow dr)
        {
            if(dr!=null)
                {
                 // Values are read directly into the fields, bypassing the GetReplacedSqlString
                 // step the property setters apply. Convert.ToInt32 throws on a DBNull in an int
                 // column.
                 linkID=Convert.ToInt32(dr["LinkID"]);
                     linkName=dr["LinkName"].ToString();
						 linkTitle=dr["LinkTitle"].ToString();
						 linkType=Convert.ToInt32(dr["LinkType"]);
						 linkURL=dr["LinkUrl"].ToString();
                        orders=Convert.ToInt32(dr["Orders"]);
                  }
            else
            {
                // Callers must check haveError to tell a missing link from a loaded one.
                haveError=true;
            }
        }

		/// <summary>
		/// 获取所有的数据
		/// </summary>
		public DataTable GetLink()
		{
			if(isCache)
			{
				dataTable=GetLinkCache();
			}
			else
			{
                dataTable = Provider.GetLink();
			}
			return dataTable;
		}

        /// <summary>
        /// 缓存中有就从缓存提取
        /// </summary>
		private DataTable GetLinkCache()
		{
			InitData();
			return dataTable;
		}

		/// <summary>
		/// 切换链接开启和关闭状态
		/// </summary>
		/// <param name="commandName"></param>
		public bool SwitchLink(string commandName)
		{
            Provider.SwitchLink(this, commandName);
			// The whole cached table is dropped rather than patched, so the next cached read
			// reloads every link.
			RemoveCache();
			return true;
		}

        /// <summary>
        /// 获取字母导航
        /// </summary>
        /// <returns></returns>
        public DataTable GetLetterLink()
        {
            if (isCache)
            {
                dataTable = GetLetterLinkCache();
            }
            else
            {
                dataTable = Provider.GetLetterLink();
            }
            return dataTable;
        }

        /// <summary>
        /// 缓存中有就从缓存提取
        /// </summary>
        private DataTable GetLetterLinkCache()
        {
            InitData();
            if (dataTable != null)
            {
                // Letter-navigation links are the rows with LinkType 0.
                dataRows = dataTable.Select("LinkType = 0");
                dataTable = Utils.GetConvertDataRowToDataTable(dataRows);
            }

            return dataTable;
        }

		/// <summary>
        /// 获取图片形式的链接
		/// </summary>
		/// <param name="count">限制个数</param>
		public DataTable GetPicLink(int count)
		{
			if(isCache)
			{
				dataTable=GetPicLinkCache(count);
			}
			else
			{
				dataTable=Provider.GetPicLink(count);
			}
			return dataTable;
		}

		/// <summary>
        /// 缓存图片链接
		/// </summary>
        private DataTable GetPicLinkCache(int count)
		{
			InitData();
			if(dataTable!=null)
			{
				// Picture links are the rows with LinkType 1, and count is handed to the
				// row-to-table helper.
				dataRows=dataTable.Select("LinkType = 1");
                dataTable = Utils.GetConvertDataRowToDataTable(dataRows, count);
			}
			return dataTable;
		}

		public bool Insert()
		{
            Provider.LinkInsert(this);
			RemoveCache();
			// Returns true without checking what Provider did; failures only surface if Provider
			// throws.
			return true;
		}

		public bool Update()
		{
            Provider.LinkUpdate(this);
			RemoveCache();
			return true;
		}

		public bool Delete()
		{
            // Deletes by the current ID, so set ID or load by id before calling.
            Provider.LinkDelete(ID);
			RemoveCache();
			return true;
		}

		/// <summary>
		/// 根据指定信息对缓存进行更新
		/// </summary>
        private void RemoveCache()
		{
            // When caching is off, nothing was stored under dataLink, so there is nothing to
            // evict.
            if (isCache) Cache.RemoveCache(dataLink);
		}

		private void CheckCache()
		{
            TalleLor.Components.Configs.CacheConfig cacheConfig = new TalleLor.Components.Configs.CacheConfig();
            isCache = cacheConfig.CheckCache(TalleLor.Components.Configs.CacheConfigNames.Link.ToString());
		}

		#region 属性

        public int ID
		{
			set
			{
				linkID=value;
			}
            get
            {
                return linkID;
            }
		}

        /// <summary>
        /// 连接名
        /// </summary>
		public string Name
		{
			get
			{
				return linkName;
			}
            set
			{
                // The stored value is the output of GetReplacedSqlString, so reading Name back may
                // not match what was assigned.
                linkName = Utils.GetReplacedSqlString(value);
			}
		}
        /// <summary>
        /// 连接标题
        /// </summary>
		public string Title
		{
			get
			{
				return linkTitle;
			}
			set
			{
                linkTitle = Utils.GetReplacedSqlString(value);
			}
		}

        /// <summary>
        /// 连接类型
        /// </summary>
		public int Type
		{
			get
			{
				return linkType;
			}
			set
			{
                linkType = value;
			}
		}

        /// <summary>
        /// 连接地址
        /// </summary>
		public string URL
		{
			get
			{
                return linkURL;
			}
			set
			{
                linkURL = Utils.GetReplacedSqlString(value);
			}
		}

        /// <summary>
        /// 排序
        /// </summary>
        public int Orders
        {
            get
            {
                return  orders;
            }
            set
            {
                orders = value;
            }
        }

		#endregion

	}
}
