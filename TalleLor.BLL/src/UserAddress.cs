using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:UserAddress
    /// </summary>
    public class UserAddress
    {
        private readonly TalleLor.DAL.UserAddress dal = new TalleLor.DAL.UserAddress();

        public IList<UserAddressInfo> GetListByUserId(int userId)
        {
            return dal.GetListByUserId(userId);
        }
        public UserAddressInfo GetModel(int addressId)
        {
            return dal.GetModel(addressId);
        }
        public int Add(UserAddressInfo model)
        {
            return dal.Add(model);
        }
        public void Update(UserAddressInfo model)
        {
            dal.Update(model);
        }
        public void Delete(int addressId)
        {
            dal.Delete(addressId);
        }
    }
}
