/*
 * Represents one site template row and forwards its reads and writes to Provider. The int and
 * DataRow constructors run InitData, which copies the columns into fields or sets haveError when
 * the row is null. The static ShowedSkins array caches the published templates on first use.
 * GetClientSkinName checks a requested skin name against that array and falls back to the
 * configured current template.
 */
using System;
using System.IO;
using System.Data;
using TalleLor.Components.Configs;
using System.Web.UI.WebControls;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 模版管理
    /// </summary>
    public class TemplateClass : DbBaseClass
    {
        private int templateID = 0;
        private string templateName = string.Empty;
        private int templateState = 2;
        private string templatePath = string.Empty;
        private string templateAlias = string.Empty;
        private int templateOrder = 0;
        private DateTime joinDate = DateTime.Now;
        private string templateLanguage = string.Empty;
        private string templateAuthor = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateClass()
        {
        }
        /// <summary>
        /// 根据编号构造模版类
        /// </summary>
        /// <param name="_id">编号</param>
        public TemplateClass(int _id)
        {
            DataRow dr = GetTemplateClass(_id);
            InitData(dr);
        }
        /// <summary>
        /// 根据模版类名构造模版类
        /// </summary>
        /// <param name="_name">模版名称</param>
        public TemplateClass(string _name)
        {
            DataRow dr = GetTemplateClass(_name);
            // A name that is not found leaves the defaults in place and, unlike the other two
            // constructors, does not set haveError.
            if (dr != null)
            {
                InitData(dr);
            }
        }
        /// <summary>
        /// 使用数据行构造模版类
        /// </summary>
        /// <param name="_dr">数据行</param>
        public TemplateClass(DataRow _dr)
        {
            InitData(_dr);
        }
        private void InitData(DataRow dr)
        {
            if (dr != null)
            {
                this.templateID = Convert.ToInt32(dr["templateID"]);
                this.templateState = Convert.ToInt32(dr["templateState"]);
                this.templateOrder = Convert.ToInt32(dr["templateOrder"]);
                this.joinDate = Convert.ToDateTime(dr["JoinDate"]);
                this.templateName = dr["templateName"].ToString();
                this.templatePath = dr["templatePath"].ToString();
                this.templateAlias = dr["templateAlias"].ToString();
                this.templateLanguage = dr["templateLanguage"].ToString();
                this.templateAuthor = dr["templateAuthor"].ToString();
            }
            else
            {
                this.haveError = true;
            }
        }
        /// <summary>
        /// 根据编号获取模版类
        /// </summary>
        /// <param name="_templateid">编号</param>
        /// <returns>模版类</returns>
        public DataRow GetTemplateClass(int _templateid)
        {
            return Provider.GetTemplateClassByID(_templateid);
        }
        /// <summary>
        /// 根据名称获取模版类
        /// </summary>
        /// <param name="_templatename">模版名称</param>
        /// <returns>模版类</returns>
        public DataRow GetTemplateClass(string _templatename)
        {
            return Provider.GetTemplateClassByName(_templatename);
        }
        /// <summary>
        /// 获取所有模版
        /// </summary>
        /// <returns>所有模版</returns>
        public DataTable GetAllTemplate()
        {
            return Provider.GetAllTemplateClass();
        }
        /// <summary>
        /// 获取所有显示的模版
        /// </summary>
        /// <returns>所有显示的模版</returns>
        public DataTable GetShowTemplate()
        {
            return Provider.GetTemplateClassByUse();
        }
        /// <summary>
        /// 更新模版类
        /// </summary>
        public void Update()
        {
            Provider.TemplateClassUpdate(this);
        }
        /// <summary>
        /// 插入模版类
        /// </summary>
        public void Insert()
        {
            Provider.TemplateClassInsert(this);
        }
        /// <summary>
        /// 删除模版类
        /// </summary>
        public void Delete()
        {
            // Only the id is passed, so the other fields need not be loaded before deleting.
            Provider.TemplateClassDelete(this.ID);
        }
        /// <summary>
        /// 激活和暂停模版
        /// </summary>
        /// <param name="_state">状态</param>
        public void SwitchSendMethod(string _state)
        {
            // Hands this template and the requested state text to Provider.SwitchTemplateClass.
            Provider.SwitchTemplateClass(this, _state);
        }
        /// <summary>
        /// 获取模版的编号
        /// </summary>
        public int ID
        {
            get { return this.templateID; }
            set { this.templateID = value; }
        }
        /// <summary>
        /// 获取模版的加入时间
        /// </summary>
        public DateTime JoinDate
        {
            get { return this.joinDate; }
            set { this.joinDate = value; }
        }
        /// <summary>
        /// 模版名称
        /// </summary>
        public string Name
        {
            get { return templateName; }
            set { templateName = value; }
        }
        /// <summary>
        /// 模板状态
        /// </summary>
        public int State
        {
            get { return templateState; }
            set { templateState = value; }
        }
        /// <summary>
        /// 模版路径
        /// </summary>
        public string Path
        {
            get { return templatePath; }
            set { templatePath = value; }
        }
        /// <summary>
        /// 模版别名
        /// </summary>
        public string Alias
        {
            get { return templateAlias; }
            set { templateAlias = value; }
        }
        /// <summary>
        /// 模版语言
        /// </summary>
        public string Language
        {
            get { return templateLanguage; }
            set { templateLanguage = value; }
        }
        /// <summary>
        /// 模版作者
        /// </summary>
        public string Author
        {
            get { return templateAuthor; }
            set { templateAuthor = value; }
        }
        /// <summary>
        /// 模版排序
        /// </summary>
        public int Order
        {
            get { return templateOrder; }
            set { templateOrder = value; }
        }
        /// <summary>
        /// 模板是否被使用
        /// </summary>
        public static string GetClientSkinName(string clientSkinName)
        {
            bool isTrue = false;
            if (clientSkinName != null)
            {
                foreach (TemplateClass template in ShowedSkins)
                {
                    // The match ignores case, so a request for "Blue" matches a published "blue",
                    // yet the caller's own spelling is returned.
                    if (string.Compare(template.Name, clientSkinName, true) == 0)
                    {
                        isTrue = true;
                        break;
                    }
                }
            }

            // A null or unpublished name falls back to Config.Current.CurrentTemplate, which is
            // returned without being checked against ShowedSkins.
            if (clientSkinName == null || false == isTrue)
            {
                clientSkinName = Config.Current.CurrentTemplate;
            }
            return clientSkinName;
        }

        /// <summary>
        /// Static, so one cached array serves every caller until ShowedSkins is assigned.
        /// </summary>
        private static TemplateClass[] showedSkinTemplates = null;
        /// <summary>
        /// 获取发布的模板
        /// </summary>
        public static TemplateClass[] ShowedSkins
        {
            get
            {
                // Loaded on first read. A null provider result caches an empty array, so later
                // reads do not query again.
                if (showedSkinTemplates == null)
                {
                    DataTable dt = new TemplateClass().GetShowTemplate();
                    if (dt != null)
                    {
                        showedSkinTemplates = new TemplateClass[dt.Rows.Count];
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            showedSkinTemplates[i] = new TemplateClass(dt.Rows[i]);
                        }
                    }
                    else
                    {
                        showedSkinTemplates = new TemplateClass[0];
                    }

                }
                return showedSkinTemplates;
            }
            // Assigning null makes the next read query the database again.
            set
            {
                showedSkinTemplates = value;
            }
        }
    }
}
