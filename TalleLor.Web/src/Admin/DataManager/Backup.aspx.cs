/*
 * Copies the main database file into a backUp folder under the site root, using a file name the
 * admin types in, and runs a compression through DataBase.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Utility;
using TalleLor.Config;
using TalleLor.BLL;
using System.IO;
using TalleLor.Model;


namespace TalleLor.Web.Admin.DataManager
{
    public partial class Backup : Component.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        protected void Save_Click(object sender, EventArgs e)
        {
            SiteConfigInfo config= SiteConfig.GetConfig();
            string mapPath = Server.MapPath("/" + config.MainConnectstring);
            // The trailing separator makes the prefix check below match whole folder names only,
            // so a folder such as backUpX does not pass as backUp.
            string backupDir = Path.GetFullPath(Server.MapPath("/backUp/")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Leading slashes are trimmed so Path.Combine does not treat the name as rooted and
            // drop backupDir.
            string target = Path.GetFullPath(Path.Combine(backupDir, DataName.Text.TrimStart('/', '\\')));
            // Rejects names that resolve outside the folder, such as "..\x.mdb", or to the folder
            // itself, such as an empty name.
            if (!target.StartsWith(backupDir, StringComparison.OrdinalIgnoreCase) || target.Length == backupDir.Length)
            {
                MessageBox.Show(Page, "备份文件名无效");
                return;
            }
            Directory.CreateDirectory(backupDir);
            // An existing backup with the same name is overwritten.
            File.Copy(mapPath, target, true);
            MessageBox.Show(Page , "数据库备份成功");
        }
        protected void Compression_Click(object sender, EventArgs e)
        {
            if (new DataBase().Compression())
                MessageBox.Show(Page,"压缩成功");
            else
                MessageBox.Show(Page,"压缩失败");
        }
    }
}
