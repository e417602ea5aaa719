using System;

namespace TalleLor.Model
{
    /// <summary>
    /// PayMent 实体类
    /// </summary>
    [Serializable]
    public class PayMentInfo
    {
        public int PayMentid { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Account { get; set; }
        public string Keys { get; set; }
        public string SecondKeys { get; set; }
        public string Password { get; set; }
        public string Partner { get; set; }
        public string Description { get; set; }
        public string Gateway { get; set; }
        public int Sequence { get; set; }
        public decimal Charge { get; set; }
        public bool IsPercent { get; set; }
        public bool IsDefault { get; set; }
        public bool IsEnable { get; set; }
    }
}
