using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Shop 实体类
    /// </summary>
    [Serializable]
    public class ShopInfo
    {
        public string ShopName { get; set; }
        public string Logo { get; set; }
        public string Domain { get; set; }
        public string Email { get; set; }
        public string Copyright { get; set; }
        public bool ShopOn { get; set; }
        public string Cause { get; set; }
        public string ShopTitle { get; set; }
        public string ShopMeta { get; set; }
        public string ShopKeyword { get; set; }
        public string Footer { get; set; }
    }
}
