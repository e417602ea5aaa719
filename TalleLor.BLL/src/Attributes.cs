using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Attributes (分类属性)
    /// </summary>
    public class Attributes
    {
        private readonly TalleLor.DAL.Attributes dal = new TalleLor.DAL.Attributes();

        /// <summary>
        /// 某分类的属性
        /// </summary>
        public IList<AttributesInfo> GetList(int categoryId)
        {
            List<AttributesInfo> list = new List<AttributesInfo>();
            foreach (AttributesInfo info in dal.GetList(""))
                if (info.CategoryId == categoryId)
                    list.Add(info);
            return list;
        }

        /// <summary>
        /// 增加一个属性, 返回它的编号 (该分类最大的编号)
        /// </summary>
        public int Add(AttributesInfo model)
        {
            dal.Add(model);
            int id = 0;
            foreach (AttributesInfo info in GetList(model.CategoryId))
                if (info.AttributeId > id)
                    id = info.AttributeId;
            return id;
        }
    }
}
