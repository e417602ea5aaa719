/*
 * Holds the number of columns for the goods search and filter layout. It starts at 4 and is
 * replaced by the element's cellCount attribute when InitData is given a non-null element.
 */
using System.Xml;

namespace TalleLor.Components.Business.SkinConfig
{
    /// <summary>
    /// 商品中心配置(主要用于商品搜索和筛选)
    /// </summary>
    public class GoodsCenter : BaseConfig
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GoodsCenter() { }
        public GoodsCenter(XmlElement xe)
        {
            InitData(xe);
        }
        public void InitData(XmlElement xe)
        {
            if (xe != null)
            {
                // Passing the current CellCount as the fallback means a missing attribute keeps 4,
                // or any earlier value.
                CellCount = Utils.GetIDForInit(GetAttribute(xe, "cellCount", CellCount));
            }
        }
        //单元列数
        private int cellCount = 4;
        public int CellCount
        {
            get { return cellCount; }
            set { cellCount = value; }
        }
    }
}
