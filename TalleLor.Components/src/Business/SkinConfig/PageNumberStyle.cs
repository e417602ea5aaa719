/*
 * Holds the pager settings: items per page, how many page numbers to show, and whether a drop-down
 * or a go control appears. InitData overrides the first three from attributes. It does not read
 * HaveGo, which stays false unless set in code.
 */
using System.Xml;

namespace TalleLor.Components.Business.SkinConfig
{
    public class PageNumberStyle:BaseConfig
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PageNumberStyle() { }
        public PageNumberStyle(XmlElement xe)
        {
            InitData(xe);
        }
        public void InitData(XmlElement xe)
        {
            if (xe != null)
            {
                // The current PageSize is the fallback, so a missing attribute keeps 12.
                pageSize = Utils.GetIDForInit(GetAttribute(xe, "pageSize", PageSize));
                pageShowCount = Utils.GetIDForInit(GetAttribute(xe, "pageShowCount", PageShowCount));
                // The flag is true only for "true" in any case, or for "1". A missing attribute
                // falls back to the current value, whose text "True" lowercases to "true", while a
                // value such as "0" or "yes" turns it off.
                haveDropDownList = (GetAttribute(xe, "haveDropDownList", haveDropDownList).ToLower() == "true" || GetAttribute(xe, "haveDropDownList", haveDropDownList).ToLower() == "1");
            }
        }

        private int pageSize = 12;

        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }
        
        private int pageShowCount = 3;

        public int PageShowCount
        {
            get { return pageShowCount; }
            set { pageShowCount = value; }
        }
 
        private bool haveDropDownList = true;

        public bool HaveDropDownList
        {
            get { return haveDropDownList; }
            set { haveDropDownList = value; }
        }

        private bool haveGo = false;

        public bool HaveGo
        {
            get { return haveGo; }
            set { haveGo = value; }
        }
    }
}
