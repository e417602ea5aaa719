/*
 * Walks a site directory tree from a site-relative path and regenerates a thumbnail for each file
 * that SFile accepts as an image, logging each result. Any entry that is not an image is treated
 * as a directory and recursed into, unless its last path segment is "small". The recursion reuses
 * the physicalPath field, so after a run it holds the last directory entered. A 30 ms pause before
 * each entry spaces the work out.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.IO;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// 重新生成缩略图
    /// </summary>
    public class ReGetThumbnailImage
    {
        private string path = "";
        private string physicalPath = "";

        /// <summary>
        /// 要刷新的目录，默认为空。从当前目录开始刷新
        /// </summary>
        /// <param name="_path">要刷新的目录，默认为空。传入网站相对目录</param>
        public ReGetThumbnailImage(string _path)
        {
            path = _path;
            // Converts the site-relative path to a physical one by prefixing the site root.
            physicalPath = Utils.SiteRootAndPath + path;
        }

        //要排除的目录
        private string removeDir = "small";

        /// <summary>
        /// 重新生成缩略图
        /// </summary>
        public void ReGetThumbnailImageOfPath()
        {
            string[] files = GetDirectiorisAndFiles(physicalPath);
            if (files != null)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    // Throttles the loop: 1,000 entries add about 30 seconds.
                    System.Threading.Thread.Sleep(30); 
                    try
                    {
                        if (SFile.CheckImageType(files[i]))
                        {
                            SFile sFile = new SFile();
                            sFile.GetThumbnailImage(files[i]);
                            SFile.AppendLog(files[i] +"已生成！ ");
                        }
                        else
                        {
                            if (removeDir != files[i].Substring(files[i].LastIndexOf("\\") + 1).ToLower())//排除缩略图目录
                            {
                                // Overwrites the shared field before recursing. The outer loop has
                                // already captured its own array, so it is unaffected.
                                physicalPath = files[i];
                                ReGetThumbnailImageOfPath();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Each entry's exception is logged and the loop moves on to the next
                        // entry.
                        SFile.AppendLog(e.GetBaseException().ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 循环目录和文件
        /// </summary>
        /// <param name="_path">目录</param>
        /// <returns></returns>
        private string[] GetDirectiorisAndFiles(string _path)
        {
            string[] dirs, res;
            if (Directory.Exists(_path))
            {
                try
                {
                    dirs = Directory.GetDirectories(_path);
                }
                catch
                {
                    dirs = null;
                }
            }
            else
            {
                dirs = null;
            }
            string[] files = SFile.GetFilesForDirectory(_path);
            if (dirs != null)
            {
                if (files != null)
                {
                    // Merges directories first, then files, into one array by joining on '|' and
                    // splitting again.
                    res = (string.Join("|", dirs) + "|" + string.Join("|", files)).Split('|');
                }
                else
                {
                    res = dirs;
                }
            }
            else
            {
                res = files;
            }
            return res;
        }
    }
}
