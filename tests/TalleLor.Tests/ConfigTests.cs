using System.Linq;
using TalleLor.Config;
using TalleLor.Model;
using Xunit;

namespace TalleLor.Tests
{
    /// <summary>
    /// The newer generation's settings (TalleLor.Config) read from the files shipped in the web root.
    /// </summary>
    public class ConfigTests
    {
        public ConfigTests()
        {
            ShopSite.Ensure();
        }

        [Fact]
        public void TheShippedSettingsAndThemeAreRead()
        {
            Assert.Equal("Default", SiteConfig.GetTheme);
            Assert.Contains(ThemeConfig.GetInfo(), t => t.Folder == "Default");
            Assert.Equal("¥12.50", ThemeConfig.GetMoneySign(12.50m));
            Assert.True(int.Parse(ThemeConfig.GetValue("ArticlesList")) > 0);
            Assert.Equal("127.0.0.1", EmailConfig.GetConfig().MailDomain);
            Assert.True(ImageConfig.GetConfig().Width > 0);
        }

        [Fact]
        public void ASavedSettingIsReadBack()
        {
            CustomerServiceInfo service = CustomServiceConfig.GetConfig();
            service.ServiceCode = "<b>call us</b>";
            CustomServiceConfig.SetConfig(service);
            Assert.Equal("<b>call us</b>", CustomServiceConfig.GetConfig().ServiceCode);
        }
    }
}
