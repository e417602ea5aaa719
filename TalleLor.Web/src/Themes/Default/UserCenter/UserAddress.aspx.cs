/*
 * Manages the logged-in user's addresses on one page. It lists them with edit and delete controls
 * and fills the form when an aid query value names one of the user's addresses. Saving the form
 * either updates that address or adds a new one. aid is read on every request, so Save_Click knows
 * whether it is editing. Ownership is compared with loginInfo both when the form is filled and
 * again when saving; a mismatch redirects to the plain list address.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using TalleLor.Web.Component;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Utility;

namespace TalleLor.Web.Themes.Default.UserCenter
{
    public class UserAddress : UserPage
    {
        UserAddressInfo uaInfo;
        private int aid = 0;
        /// <summary>
        /// The list address, used for redirects and as the base of edit links.
        /// </summary>
        string url="~/UserCenter/UserAddress.aspx";
        protected HtmlForm form1;
        protected TalleLor.Web.Themes.Default.Ascx.Header Header1;
        protected TalleLor.Web.Themes.Default.UserCenter.Ascx.UserMenu UserMenu2;
        protected Repeater RAddressList;
        protected TextBox Name;
        protected RequiredFieldValidator RName;
        protected TextBox Address;
        protected RequiredFieldValidator RAddress;
        protected TextBox PostCode;
        protected RequiredFieldValidator RPostCode;
        protected TextBox Phone;
        protected TextBox Moblie;
        protected TextBox Email;
        protected RegularExpressionValidator RgEmail;
        protected Button Save;
        protected TalleLor.Web.Themes.Default.Ascx.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read outside the postback check because Save_Click needs it too.
            aid = GetIntPara("aid");
            if (!IsPostBack)
            {
                LoadData();
                InitData();
            }
        }

        private void InitData()
        {
            if (aid > 0)
            {
                uaInfo = new TalleLor.BLL.UserAddress().GetModel(aid);
                // Only the owner's address fills the form; for any other user the page returns to
                // the list without aid.
                if (uaInfo.UserId == loginInfo.UserId)
                {
                    Name.Text = uaInfo.Name;
                    Address.Text = uaInfo.Address;
                    PostCode.Text = uaInfo.PostCode;
                    Phone.Text = uaInfo.Phone;
                    Moblie.Text = uaInfo.Moblie;
                    Email.Text = uaInfo.Email;
                }
                else
                {
                    Response.Redirect(url);
                }
            }
        }

        private void LoadData()
        {
            RAddressList.DataSource = new TalleLor.BLL.UserAddress().GetListByUserId(loginInfo.UserId);
            RAddressList.DataBind();
        }

        protected void Save_Click(object sender, EventArgs e)
        {
            uaInfo = new UserAddressInfo();
            uaInfo.Name = Name.Text;
            uaInfo.Address = Address.Text;
            uaInfo.PostCode = PostCode.Text;
            uaInfo.Phone = Phone.Text;
            uaInfo.Moblie = Moblie.Text;
            uaInfo.Email = Email.Text;
            uaInfo.UserId = loginInfo.UserId;
            if (aid > 0)
            {
                // Ownership is checked again on save, not only when the form was first filled.
                if (new TalleLor.BLL.UserAddress().GetModel(aid).UserId != loginInfo.UserId)
                {
                    Response.Redirect(url);
                    return;
                }
                // Setting AddressId tells Update which stored address the new values replace;
                // UserId was already taken from loginInfo.
                uaInfo.AddressId = aid;
                new TalleLor.BLL.UserAddress().Update(uaInfo);
                // The target URL carries no aid query value.
                MessageBox.ShowAndRedirect(this.Page, "修改成功", "UserAddress.aspx");
            }
            else
            {
                new TalleLor.BLL.UserAddress().Add(uaInfo);
                MessageBox.ShowAndRedirect(this.Page, "添加成功", "UserAddress.aspx");
            }
        }

        protected void RAddressList_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                // uaInfo is reused here as a per-row scratch value.
                uaInfo = (UserAddressInfo)e.Item.DataItem;
                SetLitreal(e, "RName", uaInfo.Name);
                SetLitreal(e, "RAddress", uaInfo.Address);
                SetLitreal(e, "RMoblie", uaInfo.Moblie);
                SetLitreal(e, "RPhone", uaInfo.Phone);
                SetLitreal(e, "RPostCode", uaInfo.PostCode);
                SetLitreal(e, "REmail", uaInfo.Email);
                // Example: address id 12 gives the edit link
                // "~/UserCenter/UserAddress.aspx?aid=12". The Del button carries the same id as
                // its command argument.
                SetHyperLink(e, "Edit", url + "?aid=" + uaInfo.AddressId);
                SetLinkButton(e, "Del", "Del", uaInfo.AddressId.ToString());
            }
        }

        protected void RAddressList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Convert.ToInt32 turns the string argument back into the address id. The redirect
            // then reloads the list without any aid.
            new TalleLor.BLL.UserAddress().Delete(Convert.ToInt32(e.CommandArgument));
            Response.Redirect(url);
        }
    }
}
