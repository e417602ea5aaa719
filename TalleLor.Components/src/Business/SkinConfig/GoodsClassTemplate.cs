/*
 * Describes one category template by its display name, template control file and goods-display
 * control file. The values come either from an XML element or from looking up a file name in a
 * template table read from the current skin's configuration file. GetGoodsClassTemplate builds
 * that table once and stores it in the cache, and the file-name constructor searches it for a
 * matching row. Any field not supplied keeps the default declared below.
 */
using System.Data;
using System.Xml;

namespace TalleLor.Components.Business.SkinConfig
{
    /// <summary>
    /// 分类模板
    /// </summary>
    public class GoodsClassTemplate:BaseConfig
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GoodsClassTemplate() { }
        public GoodsClassTemplate(string classfile)
        {
            DataTable templateList = GetGoodsClassTemplate();
            if (templateList != null)
            {
                // Single quotes are doubled because the file name is placed inside a quoted
                // DataTable filter expression. A null name is searched as an empty name.
                DataRow[] t = templateList.Select("fileName='" + (classfile ?? "").Replace("'", "''") + "'");
                // When no row matches, the default names declared below stay in place.
                if (t.Length > 0)
                {
                    templateName = t[0]["templateName"].ToString();
                    templateFileName = t[0]["fileName"].ToString();
                    showGoodsFileName = t[0]["showGoodsFileName"].ToString();
                }
            }
            
        }
        public GoodsClassTemplate(XmlElement xe)
        {
            InitData(xe);
        }
        public void InitData(XmlElement xe)
        {
            if (xe != null)
            {
                templateName = GetAttribute(xe, "templateName", templateName);
                templateFileName = GetAttribute(xe, "fileName", templateFileName);
                showGoodsFileName = GetAttribute(xe, "showGoodsFileName", showGoodsFileName);
            }
        }
        /// <summary>
        /// 得到分类模板列表(每个模板分别为一行)
        /// </summary>
        /// <returns></returns>
        public DataTable GetGoodsClassTemplate()
        {
            DataTable templateList = new DataTable();
            // The key is fixed, so once a table is cached, every later instance gets that same
            // table back.
            string cacheKey = "skinCache";
            object obj = Utility.Cache.GetCache(cacheKey);
            if (obj != null)
            {
                templateList = (DataTable)obj;
            }
            else
            {
                Config siteConfig = Config.Current;
                Utility.CYVORIASkin cyvoria = new Utility.CYVORIASkin(siteConfig.CurrentTemplate);
                //模板配置所在路径
                if (SFile.ExistsFile(cyvoria.ConfigFileFullPath))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(cyvoria.ConfigFileFullPath);
                    // A configuration with no goodsClassTemplate entries still yields one row.
                    // That row is built from this instance's current fields, which still hold the
                    // defaults when this runs from the file-name constructor.
                    if (ds.Tables["goodsClassTemplate"] == null)
                    {
                        templateList.Columns.Add("templateName");
                        templateList.Columns.Add("fileName");
                        templateList.Columns.Add("showGoodsFileName");
                        DataRow dr = templateList.NewRow();
                        dr["templateName"] = templateName;
                        dr["fileName"] = templateFileName;
                        dr["showGoodsFileName"] = showGoodsFileName;
                        templateList.Rows.Add(dr);
                    }
                    else
                    {
                        templateList = ds.Tables["goodsClassTemplate"];
                    }
                    // Only a table built from an existing configuration file is cached, so a
                    // missing file is checked again on the next call.
                    Utility.Cache.AddCache(cacheKey, templateList);
                }
            }
            return templateList;
        }

        private string templateName = "默认类别模板";

        public string TemplateName
        {
            get { return templateName; }
        }

        private string templateFileName = "SortList.ascx";

        /// <summary>
        /// 模板文件名
        /// </summary>
        public string TemplateFileName
        {
            get { return templateFileName; }
        }
        /// <summary>
        /// 显示商品的附表文件名，如ShowGoods.ascx
        /// </summary>
        private string showGoodsFileName = "ShowGoods.ascx";
        /// <summary>
        /// 显示商品的附表文件名，如ShowGoods.ascx
        /// </summary>
        public string ShowGoodsFileName
        {
            get { return showGoodsFileName; }
        }
    }
}
