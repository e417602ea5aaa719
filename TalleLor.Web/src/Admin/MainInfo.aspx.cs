/*
 * Code-behind for an admin page whose load handler and reFileSize button handler are both empty,
 * so neither a request nor a click changes any state here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor;
using TalleLor.Utility;
namespace TalleLor.Web.Admin
{
    /// <summary>
    /// MainInfo 的摘要说明
    /// </summary>
    public partial class MainInfo : System.Web.UI.Page
    {
        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
       
        #region reFileSize_Click

        protected void reFileSize_Click(object sender, EventArgs e)
        {
        }
        #endregion


        
    }
}
