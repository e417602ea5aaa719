using System;

namespace TalleLor.Model
{
    /// <summary>
    /// Theme 实体类
    /// </summary>
    [Serializable]
    public class ThemeInfo
    {
        public string Name { get; set; }
        public string Author { get; set; }
        public string Folder { get; set; }
    }
}
