/*
 * Lists database backup files in a grid and lets an admin delete one or copy one over the live
 * database file. InitData binds the grid to the files in the configured backup folder. RowCommand
 * handles the "Del" and "Restore" row commands. Both commands first pass the requested file name
 * through IsInFolder, and a name that resolves outside its folder ends the command. Each command
 * shows a message, which is empty when the check fails.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;

using TalleLor.Utility;
using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Config;
using TalleLor.Model;

namespace TalleLor.Web.Admin.DataManager
{
    public class Restore : AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TalleLor.Controls.PageGrid PageDataBase;

        private void InitData()
        {
            Files files = new Files();
            // The backup folder is SiteConfig's BackUp setting under the current site path, with a
            // trailing backslash so the file names can be appended.
            PageDataBase.DataSource = files.GetFiles(SitePath.GetCurrentPath() + SiteConfig.GetConfig().BackUp + @"\");
            PageDataBase.DataBind();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
                InitData();
        }
       
        protected void PageDataBase_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string msg = "";
            switch (e.CommandName)
            {
                case "Del":
                    string backUpFolder = SitePath.GetCurrentPath() + SiteConfig.GetConfig().BackUp + @"\";
                    string backUpFile = backUpFolder + e.CommandArgument.ToString();
                    // Stops before touching the disk when the row argument points outside the
                    // backup folder.
                    if (!IsInFolder(backUpFolder, backUpFile))
                        break;
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(backUpFile);
                    fileInfo.Delete();
                    msg = "已删除备份的数据库";
                    // Rebinds the grid so the deleted file disappears from the list.
                    InitData();
                    break;
                case "Restore":
                    //操作Resetore
                    SiteConfigInfo configInfo = SiteConfig.GetConfig();
                    // The target is the database file named by MainConnectstring, mapped from the
                    // site root.
                    string path = Server.MapPath("/" + configInfo.MainConnectstring);
                    // Restore reads from the fixed "/backUp/" folder under the site root, not from
                    // the BackUp setting used by "Del".
                    string sourceFile = Server.MapPath("/backUp/" + e.CommandArgument.ToString());
                    if (!IsInFolder(Server.MapPath("/backUp/"), sourceFile))
                        break;
                    // overwrite is true, so the live database file is replaced by the backup copy.
                    File.Copy(sourceFile, path, true);
                    msg = "数据库恢复成功";
                    break;
            }
            MessageBox.Show(this.Page, msg);
        }

        /// <summary>
        /// Returns true only when filePath resolves inside folder. GetFullPath resolves ".."
        /// segments, so "..\web.config" under C:\site\backUp\ becomes C:\site\web.config and fails
        /// the test.
        /// </summary>
        private static bool IsInFolder(string folder, string filePath)
        {
            string root = Path.GetFullPath(folder);
            // The trailing separator stops a sibling folder such as "backUp2" from matching the
            // prefix "backUp".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
