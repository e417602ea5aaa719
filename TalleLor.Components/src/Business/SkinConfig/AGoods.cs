/*
 * Holds the settings for a goods title block: a text length limit and a list of control file
 * names. Both are filled from an XML element's attribute and its inner text.
 */
using System.Xml;

namespace TalleLor.Components.Business.SkinConfig
{
    /// <summary>
    /// 商品标题
    /// </summary>
    public class AGoods : BaseConfig
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AGoods() { }
        public AGoods(XmlElement xe)
        {
            InitData(xe);
        }
        public void InitData(XmlElement xe)
        {
            if (xe != null)
            {
                SubTextCount = Utils.GetIDForInit(GetAttribute(xe, "subTextCount", SubTextCount));
                // The inner text is split on any of '|', ',' or ';', and the setter rejoins the
                // parts with '|', so mixed separators are normalized; for example "a.ascx,b.ascx"
                // reads back as two names.
                SortListType = xe.InnerText.Split('|', ',', ';');
            }
        }
        private int subTextCount = 20;

        public int SubTextCount
        {
            get { return subTextCount; }
            set { subTextCount = value; }
        }
        
        private string sortListType = "aGoods.ascx";

        public string[] SortListType
        {
            get
            {
                // Empty inner text is stored as "", so the getter falls back to the single default
                // name.
                if (sortListType == null || sortListType == "") return "aGoods.ascx".Split('|');
                return sortListType.Split('|');
            }
            set
            {
                sortListType = string.Join("|", value);
            }
        }
        
    }
}
