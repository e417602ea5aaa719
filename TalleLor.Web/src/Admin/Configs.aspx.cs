/*
 * Loads the shop's settings record into the form controls on the first request and, on Save,
 * writes the posted values back and shows a confirmation message. Loading and saving share the
 * ShopOn mapping, where true is index 0 and false is index 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Utility;
using TalleLor.Web.Component;


using TalleLor.Pay;

namespace TalleLor.Web.Admin
{
    public partial class Configs : AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The client script runs first, so the postback is sent only when PageIsValid()
            // returns true.
            Save.Attributes.Add("onclick", "return PageIsValid();"); 
            // Loading only on the first request keeps postbacks from overwriting the edits that
            // Save_Click reads.
            if(!IsPostBack)LoadData();

        }
        /// <summary>
        /// 加载数据
        /// </summary>
        void LoadData()
        {

            ShopInfo entity = new Shop().GetModel();

            ShopName.Text = entity.ShopName;
            Logo.Text = entity.Logo;
            Domain.Text = entity.Domain;
            Email.Text = entity.Email;
            Copyright.Text = entity.Copyright;
            ShopOn.SelectedIndex = entity.ShopOn ? 0 : 1;
            Cause.Text = entity.Cause;
            ShopTitle.Text = entity.ShopTitle;
            ShopMeta.Text = entity.ShopMeta;
            ShopKeyword.Text = entity.ShopKeyword;
            Footer.Value = entity.Footer;
        }
        protected void Save_Click(object sender, EventArgs e)
        {

            // A new object is built rather than loaded, so only the values assigned below come
            // from the form.
            ShopInfo entity = new ShopInfo();
            entity.ShopName = ShopName.Text;
            entity.Logo = Logo.Text;
            entity.Domain = Domain.Text;
            entity.Email = Email.Text;
            entity.Copyright = Copyright.Text;
            // The selected value is parsed as an integer, so "0" gives false and any other number
            // gives true.
            entity.ShopOn = Convert.ToBoolean(Convert.ToInt32(ShopOn.SelectedValue));
            entity.Cause = Cause.Text;
            entity.ShopTitle = ShopTitle.Text;
            entity.ShopMeta = ShopMeta.Text;
            entity.ShopKeyword = ShopKeyword.Text;
            entity.Footer = Footer.Value;

            new Shop().Update(entity);
            MessageBox.Show(Page, "保存成功");


        }
    }
}
