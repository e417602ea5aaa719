using System;
using TalleLor.Model;
using TalleLor.Utility;

namespace TalleLor.BLL
{
    /// <summary>
    /// 网店信息, 保存在 config/Shop.Config
    /// </summary>
    public class Shop
    {
        private const string CacheKey = "TalleLor.ShopInfo";

        private static string ConfigPath
        {
            get { return SitePath.GetCurrentPath() + "config/Shop.Config"; }
        }

        /// <summary>
        /// 网店信息 (缓存)
        /// </summary>
        public static ShopInfo GetShopInfo()
        {
            ShopInfo info = Cache.GetCache(CacheKey) as ShopInfo;
            if (info == null)
            {
                info = new Shop().GetModel();
                Cache.AddCache(CacheKey, info);
            }
            return info;
        }

        /// <summary>
        /// 从配置文件读取网店信息
        /// </summary>
        public ShopInfo GetModel()
        {
            return (ShopInfo)SerializableHelper.Load(typeof(ShopInfo), ConfigPath);
        }

        /// <summary>
        /// 保存网店信息
        /// </summary>
        public void Update(ShopInfo info)
        {
            SerializableHelper.Save(info, ConfigPath);
            Cache.AddCache(CacheKey, info);
        }
    }
}
