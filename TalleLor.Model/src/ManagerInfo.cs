using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Manager 实体类
    /// </summary>
    [Serializable]
    public class ManagerInfo
    {
        public int Mid { get; set; }
        public int Rid { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public string CName { get; set; }
        public string Email { get; set; }
        public int IsLocked { get; set; }
        public int Login { get; set; }
        public DateTime LastLoginDate { get; set; }
        public string LastIp { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
