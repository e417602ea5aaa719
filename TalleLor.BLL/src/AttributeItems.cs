using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:AttributeItems (属性项)
    /// </summary>
    public class AttributeItems
    {
        private readonly TalleLor.DAL.AttributeItems dal = new TalleLor.DAL.AttributeItems();

        public int Add(AttributeItemsInfo model)
        {
            return dal.Add(model);
        }
    }
}
