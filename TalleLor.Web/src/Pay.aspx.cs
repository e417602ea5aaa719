/*
 * On every request, including postbacks, loads the order named by the "oid" query value and passes
 * it to PayConfig.Pay.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TalleLor.Web.Component;
using TalleLor.Pay;
using TalleLor.BLL;

namespace TalleLor.Web
{
    public class Pay : BasePage
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            PayConfig.Pay(new Orders().GetModel(GetStringPara("oid")));
        }
    }
}
