using System;

namespace TalleLor.Model
{
    /// <summary>
    /// User 实体类
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        public int UserId { get; set; }
        public int GroupId { get; set; }
        public string Name { get; set; }
        public string PassWord { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public decimal PreDeposits { get; set; }
        public int Integral { get; set; }
        public int UsedIntegral { get; set; }
        public int State { get; set; }
        public string Email { get; set; }
        public string RealName { get; set; }
        public int Sex { get; set; }
        public string Birthday { get; set; }
        public string PostCode { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string AreaId { get; set; }
        public string QQ { get; set; }
        public DateTime JoinDate { get; set; }
        public DateTime LastLogin { get; set; }
        public int Logins { get; set; }
        public string LoginIP { get; set; }
    }
}
