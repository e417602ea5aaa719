/*
 * Stores the image library settings as an ImagesInfo object in config/Image.Config through
 * SerializableHelper.
 */
using TalleLor.Model;
using TalleLor.Utility;

namespace TalleLor.Config
{
    /// <summary>
    /// 图库配置类
    /// </summary>
    public class ImageConfig
    {
        public static ImagesInfo GetConfig()
        {

            // SitePath.GetCurrentPath() is joined here without adding a separator, so its result
            // must already end with one.
            return (ImagesInfo)SerializableHelper.Load(typeof(ImagesInfo), SitePath.GetCurrentPath() + "config/Image.Config");
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        public static void SetConfig(ImagesInfo sci)
        {
            SerializableHelper.Save(sci, SitePath.GetCurrentPath() + "config/Image.Config");
        }
    }
}
