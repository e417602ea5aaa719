using System;

namespace TalleLor.Model
{
    /// <summary>
    /// UserGroup 实体类
    /// </summary>
    [Serializable]
    public class UserGroupInfo
    {
        public int GroupId { get; set; }
        public string Name { get; set; }
        public decimal Discount { get; set; }
        public int MoneyByIntegral { get; set; }
        public bool AutoUpdate { get; set; }
        public int Integral { get; set; }
        public int Volume { get; set; }
        public int Turnover { get; set; }
        public bool IsDefault { get; set; }
        public int Users { get; set; }
        public string Remarks { get; set; }
    }
}
