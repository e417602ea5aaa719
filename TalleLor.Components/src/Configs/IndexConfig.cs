/*
 * Holds the home page settings: counts of bulletins and of recommended, recent and hot goods, the
 * search page size, and the page title, description and keywords. The constructor reads all eight
 * from config.BasicInfo once. After that, the properties change only the copies held in this
 * object. Update writes every copy back under the same keys and then calls config.Update.
 */
using System;
using TalleLor.Components.Business.Configs;

namespace TalleLor.Components.Configs
{
    /// <summary>
    /// 首页配置信息
    /// </summary>
    public class IndexConfig : BaseConfig
    {
        /// <summary>
        /// These fields are what Update stores, so edits made through the properties are kept even
        /// though Update calls InitConfig before writing.
        /// </summary>
        private int bulletinCount = 0;
        private int recommendGoodsCount = 0;
        private int recentGoodsCount = 0;
        private int hotGoodsCount = 0;
        private int searchCountPerPage = 0;
        private string indexTitle = "";
        private string indexMeta = "";
        private string indexMetaKeywords = "";
        /// <summary>
        /// 构造
        /// </summary>
        public IndexConfig()
            : base()
        {
            // LoadIndexConfig reads config, so InitConfig runs first.
            InitConfig();
            LoadIndexConfig();
        }

        /// <summary>
        /// 加载首页配置信息
        /// </summary>
        private void LoadIndexConfig()
        {
            // Convert.ToInt32 turns a null entry into 0. It throws FormatException for text that
            // is not a whole number, and the constructor then fails.
            bulletinCount = Convert.ToInt32(config.BasicInfo[BasicConfigNames.IndexBulletinCount]);
            recommendGoodsCount = Convert.ToInt32(config.BasicInfo[BasicConfigNames.IndexRecommendGoodsCount]);
            recentGoodsCount = Convert.ToInt32(config.BasicInfo[BasicConfigNames.IndexRecentGoodsCount]);
            // The hot goods count is read from and written to the IndexSaleGoodsCount key.
            hotGoodsCount = Convert.ToInt32(config.BasicInfo[BasicConfigNames.IndexSaleGoodsCount]);
            searchCountPerPage = Convert.ToInt32(config.BasicInfo[BasicConfigNames.SearchPageSize]);
            indexTitle = config.BasicInfo[BasicConfigNames.IndexTitle].ToString();
            indexMeta = config.BasicInfo[BasicConfigNames.IndexDescription].ToString();
            indexMetaKeywords = config.BasicInfo[BasicConfigNames.IndexMetaKeywords].ToString();
        }
        
        /// <summary>
        /// 更新首页配置信息
        /// </summary>
        public void Update()
        {
            // All eight entries are overwritten together, including ones whose property was never
            // set.
            InitConfig();
            config.BasicInfo[BasicConfigNames.IndexBulletinCount] = bulletinCount;
            config.BasicInfo[BasicConfigNames.IndexRecommendGoodsCount] = recommendGoodsCount;
            config.BasicInfo[BasicConfigNames.IndexRecentGoodsCount] = recentGoodsCount;
            config.BasicInfo[BasicConfigNames.IndexSaleGoodsCount] = hotGoodsCount;
            config.BasicInfo[BasicConfigNames.SearchPageSize] = searchCountPerPage;
            config.BasicInfo[BasicConfigNames.IndexTitle] = indexTitle;
            config.BasicInfo[BasicConfigNames.IndexDescription] = indexMeta;
            config.BasicInfo[BasicConfigNames.IndexMetaKeywords] = indexMetaKeywords;
            // Only this call passes the new values on from BasicInfo.
            config.Update();
        }

        /// <summary>
        /// The setters do no checking, so negative counts are accepted.
        /// </summary>
        public int BulletinCount
        {
            get { return bulletinCount; }
            set { bulletinCount = value; }
        }

        public int RecommendGoodsCount
        {
            get { return recommendGoodsCount; }
            set { recommendGoodsCount = value; }
        }

        public int RecentGoodsCount
        {
            get { return recentGoodsCount; }
            set { recentGoodsCount = value; }
        }

        public int HotGoodsCount
        {
            get { return hotGoodsCount; }
            set { hotGoodsCount = value; }
        }

        public int SearchCountPerPage
        {
            get { return searchCountPerPage; }
            set { searchCountPerPage = value; }
        }
        public string IndexTitle
        {
            get { return indexTitle; }
            set { indexTitle = value; }
        }

        public string IndexMeta
        {
            get { return indexMeta; }
            set { indexMeta = value; }
        }

        public string IndexMetaKeywords
        {
            get { return indexMetaKeywords; }
            set { indexMetaKeywords = value; }
        }
    }
}
