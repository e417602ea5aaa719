/*
 * Loads and saves the main SiteConfigInfo settings in config/TalleLor.Config and exposes two of
 * its values as properties.
 */
using TalleLor.Model;
using TalleLor.Utility;

namespace TalleLor.Config {
    public class SiteConfig {
        /// <summary>
        /// Each read of this property or of GetTheme calls GetConfig, so the whole file is loaded
        /// again every time.
        /// </summary>
        public static string GetDataPath {
            get {
                return GetConfig().MainConnectstring;
            }
        }
        public static string GetTheme {
            get {
                return GetConfig().Theme;
            }
        }
        public static SiteConfigInfo GetConfig() {
            return (SiteConfigInfo)SerializableHelper.Load(typeof(SiteConfigInfo), SitePath.GetCurrentPath() + "config/TalleLor.Config");
        }
        /// <summary>
        /// 设置参数
        /// </summary>
        public static void SetConfig(SiteConfigInfo sci) {
            SerializableHelper.Save(sci, SitePath.GetCurrentPath() + "config/TalleLor.Config");
        }
    }
}
