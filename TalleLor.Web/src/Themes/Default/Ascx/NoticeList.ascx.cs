/*
 * Loads notices through BLL.Notice().GetList with the inherited pagesize into the public
 * noticeinfo field. The output is cached for 600 seconds, so the load runs only when the cache is
 * refilled.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default.Ascx
{
    [PartialCaching(600)]
    public class NoticeList : ControlBase
    {
        public IList<NoticeInfo> noticeinfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            noticeinfo = new BLL.Notice().GetList(pagesize);
        }
    }
}
