using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:Brand
    /// </summary>
    public class Brand
    {
        private readonly TalleLor.DAL.Brand dal = new TalleLor.DAL.Brand();

        public IList<BrandInfo> GetList()
        {
            return dal.GetList();
        }
        public BrandInfo GetModel(int brandId)
        {
            return dal.GetModel(brandId);
        }
        public int Add(BrandInfo model)
        {
            return dal.Add(model);
        }
        public void Update(BrandInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int brandId)
        {
            dal.Delete(brandId);
        }
        /// <summary>
        /// 上移("Up")/下移
        /// </summary>
        public void Switch(int brandId, string type)
        {
            dal.Switch(brandId, type);
        }
    }
}
