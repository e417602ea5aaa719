/*
 * Loads one skin folder and its skin.config XML into an object that the rest of the site reads for
 * display settings. The constructor sets the folder name and flags an error if the folder is
 * missing. It then parses the config, whose root children fill the summary fields, the goods,
 * centre and page-number settings and the goods-class template. Paths are chained through
 * TemplateRoot, TemplatePath and ConfigFileFullPath, so FolderName must be set before any of them
 * is read. Current returns the instance for the configured template, building it and caching it
 * under the template name on first use.
 */
using System;
using System.Xml;
using System.IO;
using System.Management;
using System.Web;
using TalleLor.Components.Business;
using System.Data;
using TalleLor.Components.Business.SkinConfig;

namespace TalleLor.Components.Utility {
    /// <summary>
    /// 小店模版类
    /// </summary>
    public class CYVORIASkin {
        //配置文件名
        public static string ConfigFileName = "skin.config";
        //模版目录
        public static string TemplateFolderName = "Skin";
        //检测皮肤

        private bool haveError = false;
        /// <summary>
        /// 检测错误
        /// </summary>
        public bool HaveError {
            // True when the skin folder or its config file is missing; a parse failure alone does
            // not set it, it only skips loading the settings.
            get { return haveError; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">模版名</param>
        public CYVORIASkin(string name) {
            // Must be assigned first, because TemplatePath and ConfigFileFullPath both derive from
            // FolderName.
            FolderName = name;
            // A missing folder flags the error but construction continues; the config lookup then
            // fails too, and every property keeps its field default.
            if (!CheckSkinExist(TemplatePath)) {
                haveError = true;
            }
            InitXmlFileConfig();
        }


        /// <summary>
        /// Loads the config and, only if it parses, passes the root element to the three Init
        /// methods, each of which returns early on a null element or missing section.
        /// </summary>
        private void InitXmlFileConfig() {
            string a = ConfigFileFullPath;
            //检测配置文件
            if (SFile.ExistsFile(a)) {
                XmlDocument xd = new XmlDocument();
                // With a null resolver the loader does not fetch external DTDs or entities that
                // the file references.
                xd.XmlResolver = null;
                bool be = false;
                try {
                    xd.Load(a);
                }
                catch (XmlException xmle) {
                    // On malformed XML the message is written to the current response and the
                    // settings are not loaded; in debug mode the exception is rethrown instead.
                    Utils.Current.Response.Write(xmle.Message + "<br>");
                    be = true;
                    if (Utils.IsDebug)
                        throw;
                }
                if (!be) {
                    // xd["root"] is null when the document element has another name, and each Init
                    // method then does nothing.
                    InitSummary(xd["root"]);
                    InitConfig(xd["root"]);
                    InitGoodsClassTemplate(xd["root"]);
                }
            }
            else {
                haveError = true;
            }
        }

        /// <summary>
        /// If a configs section exists, all three settings objects are constructed, even when their
        /// child element is absent, by passing the possibly null element to their constructors.
        /// </summary>
        private void InitConfig(XmlElement xe) {
            if (xe != null)
                xe = xe["configs"];
            if (xe == null)
                return;
            XmlElement xe_Goods;
            xe_Goods = xe["aGood"];
            aGoods = new AGoods(xe_Goods);

            xe_Goods = xe["goodsCenter"];
            goodsCenter = new GoodsCenter(xe_Goods);

            xe_Goods = xe["pageNumberStyle"];
            pageNumberStyle = new PageNumberStyle(xe_Goods);

        }

        /// <summary>
        /// Copies the inner text of each known summary child into its property; a missing child
        /// leaves that property at its default, e.g. no author element keeps the preset author.
        /// </summary>
        private void InitSummary(XmlElement xe) {
            if (xe == null)
                return;
            if (xe["summary"] == null)
                return;
            XmlElement xe_Goods;
            xe = xe["summary"];
            xe_Goods = xe["skinName"];
            if (xe_Goods != null)
                Name = xe_Goods.InnerText;
            xe_Goods = xe["defaultGoodsImage"];
            if (xe_Goods != null)
                DefaultGoodsImage = xe_Goods.InnerText;
            xe_Goods = xe["description"];
            if (xe_Goods != null)
                Description = xe_Goods.InnerText;
            xe_Goods = xe["templateImage"];
            if (xe_Goods != null)
                TemplateImage = xe_Goods.InnerText;
            xe_Goods = xe["author"];
            if (xe_Goods != null)
                Author = xe_Goods.InnerText;
            xe_Goods = xe["language"];
            if (xe_Goods != null)
                Language = xe_Goods.InnerText;
            xe_Goods=xe["publishDate"];
            // A date that Utils.IsDate rejects falls back to the current time instead of throwing
            // in Convert.ToDateTime.
            if (xe_Goods != null)
                publishDate = Utils.IsDate(xe_Goods.InnerText) ? Convert.ToDateTime(xe_Goods.InnerText) : DateTime.Now;
        }
        /// <summary>
        /// 初始化产品分类的 config文件
        /// </summary>
        /// <param name="xe"></param>
        private void InitGoodsClassTemplate(XmlElement xe) {

            if (xe == null)
                return;
            //检测是否存在
            if (xe["goodsClassTemplate"] == null)
                return;
            // Built only when the root has a goodsClassTemplate child; otherwise the field stays
            // null.
            XmlElement xe_Node = xe["goodsClassTemplate"];
            goodsClassTemplate = new GoodsClassTemplate(xe_Node);

        }

        private bool CheckSkinExist(string path) {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Returns one row per folder from Utils.GetTemplateFolders: a zero-based index, the text
        /// after the last backslash, and the folder's creation time.
        /// </summary>
        public static DataTable GetTableOfTemplates() {
            DataTable table = new DataTable();
            string[] templatefolders = Utils.GetTemplateFolders();
            table.Columns.Add("DirectoryID");
            table.Columns.Add("DirectoryName");
            table.Columns.Add("DirectoryCreateDate");

            DataRow row;
            DirectoryInfo[] directorys = new DirectoryInfo[templatefolders.Length];
            for (int i = 0; i < templatefolders.Length; i++) {
                directorys[i] = new DirectoryInfo(templatefolders[i]);
                row = table.NewRow();
                row["DirectoryID"] = i;
                // For "C:\site\Skin\Blue" this gives "Blue"; with no backslash LastIndexOf returns
                // -1, so Substring(0) keeps the whole path.
                row["DirectoryName"] = templatefolders[i].Substring(templatefolders[i].LastIndexOf('\\') + 1);
                row["DirectoryCreateDate"] = directorys[i].CreationTime;
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Returns a new table with no columns or rows.
        /// </summary>
        public static DataTable GetGoodsClassTemplate() {
            DataTable table;
            DataSet set = new DataSet();
            table = new DataTable();
            return table;
        }


        /// <summary>
        /// Empty until the constructor assigns the skin name.
        /// </summary>
        private string folderName = string.Empty;
        /// <summary>
        /// 当前启用的制定模版
        /// </summary>
        public static CYVORIASkin Current {
            get {
                string name = Config.Current.CurrentTemplate;
                // Keyed by template name, so switching CurrentTemplate yields a separate instance,
                // while instances for earlier names stay cached.
                object reObj = Cache.GetCache(name);
                CYVORIASkin cyvoria;
                if (reObj == null) {
                    cyvoria = new CYVORIASkin(name);
                    Cache.AddCache(name, cyvoria, true);
                }
                else {
                    cyvoria = (CYVORIASkin)reObj;
                }
                return cyvoria;
            }
            set {
                // The assigned value is not stored; any assignment evicts the cached skin for the
                // current template, so the next get reloads it from disk.
                Cache.RemoveCache(Config.Current.CurrentTemplate);
            }
        }



        /// <summary>
        /// 获取皮肤根目录
        /// 网站根目录/Template/Skin/
        /// </summary>
        public string TemplateRoot {
            // Gives site root plus "Skin\"; with folder "Blue", TemplatePath is root plus
            // "Skin\Blue\" and ConfigFileFullPath is root plus "Skin\Blue\skin.config".
            get { return Utils.SiteRootAndPath + TemplateFolderName + "\\"; }
        }

        /// <summary>
        /// This default applies when the summary has no templateImage element.
        /// </summary>
        private string templateImage = "/images/DefaultTemplate.gif";
        /// <summary>
        /// 模版缩略图
        /// </summary>
        public string TemplateImage {
            get { return templateImage; }
            set { templateImage = value; }
        }

        /// <summary>
        /// 获取皮肤目录地址
        /// 相对路径地址
        /// 网站根目录/Template/Skin/DefaulTemplate/
        /// </summary>
        public string TemplatePath {
            get { return TemplateRoot + FolderName + "\\"; }
        }

        /// <summary>
        /// 目录名称
        /// </summary>
        public string FolderName {
            get { return folderName; }
            set { folderName = value; }
        }

        /// <summary>
        /// 配置文件的绝对路径
        /// </summary>
        public string ConfigFileFullPath {
            get { return TemplatePath + ConfigFileName; }
        }

        private string name = "";
        /// <summary>
        /// 模版名称
        /// </summary>
        public string Name {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// This default applies when the summary has no defaultGoodsImage element or the config is
        /// not loaded.
        /// </summary>
        private string defaultGoodsImage = "/images/Default_Pic_Small.gif";
        /// <summary>
        /// 设置模版默认图片 如果没有默认图片 则调用系统图片
        /// </summary>
        public string DefaultGoodsImage {
            get { return defaultGoodsImage; }
            set { defaultGoodsImage = value; }
        }



        private string description = "";
        /// <summary>
        /// 模版描述
        /// </summary>
        public string Description {
            get { return description; }
            set { description = value; }
        }

        private string author = "示例官方";
        /// <summary>
        /// 作者
        /// </summary>
        public string Author {
            get { return author; }
            set { author = value; }
        }

        private string language = "简体中文";
        /// <summary>
        /// 程序语言
        /// </summary>
        public string Language {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// Set at construction time, so a skin without a valid publishDate reports when it was
        /// loaded.
        /// </summary>
        private DateTime publishDate = DateTime.Now;
        /// <summary>
        /// 发布日期
        /// </summary>
        public DateTime PublishDate {
            get { return publishDate; }
            set { publishDate = value; }
        }

        private AGoods aGoods=null;
        /// <summary>
        /// 小店goods的参数配置
        /// </summary>
        public AGoods AGoods {
            get {
               
                // Null only when no configs section was read, so a default AGoods is created
                // lazily on first access and then kept.
                if(aGoods ==null)
                    aGoods = new AGoods();
                return aGoods; }
            set { aGoods = value; }
        }

        private GoodsCenter goodsCenter = null;
        /// <summary>
        /// 小店平台商城的参数配置
        /// </summary>
        public GoodsCenter GoodsCenter {
            get {
                // Lazily replaced with a default instance on the same terms as AGoods.
                if(goodsCenter==null)
                    goodsCenter = new GoodsCenter();
                return goodsCenter;
            }
            set { goodsCenter = value; }
        }

        private PageNumberStyle pageNumberStyle = null;
        /// <summary>
        /// 页码站位样式
        /// </summary>
        public PageNumberStyle PageNumberStyle {
            get {
                // Lazily replaced with a default instance on the same terms as AGoods.
                if(pageNumberStyle==null)
                    pageNumberStyle = new PageNumberStyle();
                return pageNumberStyle;
            }
            set { pageNumberStyle = value; }
        }

        /// <summary>
        /// Holds the goods-class template parsed from the config, or null when the section is
        /// absent.
        /// </summary>
        private GoodsClassTemplate goodsClassTemplate = null;
    }
}
