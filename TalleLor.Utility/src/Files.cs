using System.IO;

namespace TalleLor.Utility
{
    /// <summary>
    /// 文件与文件夹
    /// </summary>
    public class Files
    {
        /// <summary>
        /// 子文件夹 (完整路径)
        /// </summary>
        public static string[] GetFolders(string dir)
        {
            return Directory.GetDirectories(dir);
        }

        /// <summary>
        /// 文件夹中的文件 (不存在时为空)
        /// </summary>
        public FileInfo[] GetFiles(string dir)
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            if (!di.Exists)
                return new FileInfo[0];
            return di.GetFiles();
        }
    }
}
