using System;

namespace TalleLor.Model
{
    /// <summary>
    /// EmailTemplate 实体类
    /// </summary>
    [Serializable]
    public class EmailTemplateInfo
    {
        public int ID { get; set; }
        public string EmailSign { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public bool IsHtml { get; set; }
        public string EmailContent { get; set; }
        public bool IsOn { get; set; }
    }
}
