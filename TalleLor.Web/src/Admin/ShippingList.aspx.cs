/*
 * Lists shipping methods with edit links and handles enable, default and delete commands on rows.
 * The command handler first loads the shipping record named by the command argument. It then flips
 * IsEnable or IsDefault, or deletes the record, and always rebinds the grid afterwards.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Model;
using TalleLor.BLL;

namespace TalleLor.Web.Admin
{
    public partial class ShippingList : TalleLor.Web.Component.AdminPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitData();
            }
        }

        private void InitData()
        { 
            ShippingGrid.DataSource = new Shipping().GetList("");
            ShippingGrid.DataBind();
        }
        ShippingInfo sInfo = null;

        protected void ShippingGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        { 
            if(base.CheckItemType(e))
            {
                sInfo = (ShippingInfo)e.Row.DataItem;
                base.SetHyperLink(e, "Edit", "ShippingAdd.aspx?sid=" + sInfo.ShippingId);
                base.SetLinkButton(e, "Del", "Del", sInfo.ShippingId.ToString());
            }
        }

        protected void ShippingGrid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The record is loaded before the switch for every command, so each command argument
            // must be a numeric ShippingId.
            sInfo = new Shipping().GetModel(Convert.ToInt32(e.CommandArgument));

            switch (e.CommandName)
            { 
                case "IsEnable":
                    sInfo.IsEnable = !sInfo.IsEnable;
                    new Shipping().Update(sInfo);
                    break;
                case "IsDefault":
                    // Only this record's IsDefault changes here; other records are not touched.
                    sInfo.IsDefault = !sInfo.IsDefault;
                    new Shipping().Update(sInfo);
                    break;
                case "Del":
                    new Shipping().Delete(sInfo.ShippingId);
                    break;
            }
            // Rebinds for every command name, including ones that match no case.
            InitData();
        }
    }

}
