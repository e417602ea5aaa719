using System;

namespace TalleLor.Model
{
    /// <summary>
    /// CustomerService 实体类
    /// </summary>
    [Serializable]
    public class CustomerServiceInfo
    {
        public string ServiceCode { get; set; }
    }
}
