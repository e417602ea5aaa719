using System;

namespace TalleLor.Model
{
    /// <summary>
    /// UserAddress 实体类
    /// </summary>
    [Serializable]
    public class UserAddressInfo
    {
        public int AddressId { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string AreaId { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string Phone { get; set; }
        public string Moblie { get; set; }
        public string BestTime { get; set; }
        public bool IsDefault { get; set; }
    }
}
