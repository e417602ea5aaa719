/*
 * Loads and saves the customer service settings as a CustomerServiceInfo object in
 * config/Service.Config under the site root. Each call goes to the file, because nothing is cached
 * here.
 */
using TalleLor.Model;
using TalleLor.Utility;

namespace TalleLor.Config
{
    /// <summary>
    /// 客服配置类
    /// </summary>
    public class CustomServiceConfig
    {
        public static CustomerServiceInfo GetConfig()
        {

            return (CustomerServiceInfo)SerializableHelper.Load(typeof(CustomerServiceInfo), SitePath.GetCurrentPath() + "config/Service.Config");
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        public static void SetConfig(CustomerServiceInfo sci)
        {
            SerializableHelper.Save(sci, SitePath.GetCurrentPath() + "config/Service.Config");
        }
    }
}
