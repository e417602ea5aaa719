/*
 * Lets an admin view and change the customer service code held in the site configuration. On first
 * load the box is filled from CustomServiceConfig. Saving writes a new CustomerServiceInfo back
 * through SetConfig and shows a confirmation message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TalleLor.Web.Component;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Model;
namespace TalleLor.Web.Admin
{
    public class CustomerService : AdminPage
    {
        protected HtmlForm form1;
        protected LinkButton AddClass;
        protected HtmlInputHidden funcParam;
        protected TextBox ServiceCode;
        protected TalleLor.Controls.Submit Save;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Fill the box only on the first load, so a postback keeps what the admin typed.
            if (!IsPostBack)
                ServiceCode.Text = TalleLor.Config.CustomServiceConfig.GetConfig().ServiceCode;
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            // A fresh object is built and only ServiceCode is set, so any other field of
            // CustomerServiceInfo is saved with its default value.
            TalleLor.Model.CustomerServiceInfo csinfo = new TalleLor.Model.CustomerServiceInfo();
            csinfo.ServiceCode = ServiceCode.Text;
            TalleLor.Config.CustomServiceConfig.SetConfig(csinfo);
            MessageBox.Show(this.Page, "保存成功");
        }
    }
}
