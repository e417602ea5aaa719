/*
 * Checkout step between the cart and order confirmation. An empty cart sends the user back to
 * ShopCart. Otherwise the page lists the signed-in user's saved addresses, shipping methods and
 * payment methods. Picking a saved address copies it into the form. Save_Click stores the form's
 * address plus the chosen shipping and payment ids through Shopping, then moves on to ShopConfirm.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.Utility;

namespace TalleLor.Web.Themes.Default
{
    public partial class ShopAddress : TalleLor.Web.Component.BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Shopping.GetProductCount() <= 0)
                    Response.Redirect("~/ShopCart.aspx");
                LoadData();
            }
        }
        #region 加载数据
        private void LoadData()
        {
            IList<UserAddressInfo> address = new UserAddress().GetListByUserId(BLL.User.GetLoginInfo().UserId);

            if (address.Count > 0)
            {
                RAddressList.DataSource = address;
                RAddressList.DataBind();
            }
            else
            {
                // With no saved addresses the list is hidden and the user fills in the form
                // directly.
                RAddressList.Visible = false;
            }

            //加载配送方式
            shippingList.DataSource = new Shipping().GetList(string.Empty);
            shippingList.DataBind();

            PayMentList.DataSource = new PayMent().GetList(string.Empty);
            PayMentList.DataBind();

        }
        #endregion

        #region 选择地址切换
        /// <summary>
        /// Scratch fields shared by the binding and save handlers; each handler assigns them before
        /// reading, so no value carries from one handler to another.
        /// </summary>
        private UserAddressInfo uaInfo;
        private ShippingInfo shippingInfo;
        private PayMentInfo payMentInfo;
        protected void RAddressList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                uaInfo = (UserAddressInfo)e.Item.DataItem;
                SetLitreal(e, "RName", uaInfo.Name);
                SetLitreal(e, "RAddress", uaInfo.Address);
                SetLitreal(e, "RMoblie", uaInfo.Moblie);
                SetLitreal(e, "RPhone", uaInfo.Phone);
                SetLitreal(e, "RPostCode", uaInfo.PostCode);
                SetLitreal(e, "REmail", uaInfo.Email);

                // The address id passed here comes back as the command argument parsed in
                // RAddressList_ItemCommand.
                SetButton(e, "SelectAddress", "SelectAddress", uaInfo.AddressId.ToString());
            }
        }

        /// <summary>
        /// 加载地址到表单
        /// </summary>
        private void InitData(int aid)
        {
            uaInfo = new UserAddress().GetModel(aid);
            Name.Text = uaInfo.Name;
            Address.Text = uaInfo.Address;
            PostCode.Text = uaInfo.PostCode;
            Phone.Text = uaInfo.Phone;
            Moblie.Text = uaInfo.Moblie;
            Email.Text = uaInfo.Email;
        }

        protected void RAddressList_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            InitData(Convert.ToInt32(e.CommandArgument));
        }
        #endregion

        #region 保存到订单信息
        protected void Save_Click(object sender, EventArgs e)
        {

            //保存送货地址信息
            uaInfo = new UserAddressInfo();
            // The address is taken from the form fields, not from a saved address id, so edits
            // made after picking a saved address are what gets stored.
            uaInfo.Name = Name.Text;
            uaInfo.Address = Address.Text;
            uaInfo.PostCode = PostCode.Text;
            uaInfo.Phone = Phone.Text;
            uaInfo.Moblie = Moblie.Text;
            uaInfo.Email = Email.Text;
            Shopping.AddAddress(uaInfo);


            //保存配送方式
            shippingInfo = new ShippingInfo();
            // The value comes from the raw radio inputs written in shippingList_ItemDataBound; if
            // none was posted, Convert.ToInt32 of a null string yields 0.
            shippingInfo.ShippingId = Convert.ToInt32(Request["ShippingId"]);
            Shopping.AddShipping(shippingInfo);

            //保存支付方式
            payMentInfo = new PayMentInfo();
            payMentInfo.PayMentid = Convert.ToInt32(Request["PayMentId"]);
            Shopping.AddPayMent(payMentInfo);

            //跳转到确认订单
            Response.Redirect("~/ShopConfirm.aspx");
        }
        #endregion

        #region 配送方式
        protected void shippingList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                shippingInfo = (ShippingInfo)e.Item.DataItem;
                // A plain HTML radio is written so every row shares the name ShippingId and the
                // form posts only the checked value; the default method starts checked.
                SetLitreal(e, "ShippingName", "<input id=\"ShippingId\" name=\"ShippingId\" type=\"radio\"" + (shippingInfo.IsDefault ? "checked=\"checked\"" : "") + "  value=\"" + shippingInfo.ShippingId + "\" />" + shippingInfo.Name);
                SetLitreal(e, "ShippingDescription", shippingInfo.Description);
            }
        }
        #endregion


        #region 支付方式
        protected void PayMentList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (CheckItemType(e))
            {
                payMentInfo = (PayMentInfo)e.Item.DataItem;
                // Same pattern as the shipping list, posting the chosen id under PayMentId for
                // Save_Click.
                SetLitreal(e, "PayMentName", "<input id=\"PayMentId\" name=\"PayMentId\" type=\"radio\"" + (payMentInfo.IsDefault ? "checked=\"checked\"" : "") + "  value=\"" + payMentInfo.PayMentid + "\" />" + payMentInfo.Name);
                SetLitreal(e, "PayMentDescription", payMentInfo.Description);
            }
        }
        #endregion
    }
}
