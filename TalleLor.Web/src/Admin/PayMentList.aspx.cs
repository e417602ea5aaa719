/*
 * Lists payment methods with edit links and delete buttons. It also handles row commands that
 * toggle a method's enabled or default flag or delete it, and rebinds the grid after each one.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Utility;
using TalleLor.Controls;
using TalleLor.Web.Component;

namespace TalleLor.Web.Admin
{
    public partial class PayMentList : AdminPage 
    {
        PayMentInfo pInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            PayMentGrid.DataSource = new PayMent().GetList("");
            PayMentGrid.DataBind();
        }

        protected void PayMentGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (CheckItemType(e))
            {
                pInfo = (PayMentInfo)e.Row.DataItem;
                // The edit link passes both the id and the gateway, so the edit page receives both
                // from the query.
                SetHyperLink(e, "Edit", "PaymentAdd.aspx?pid=" + pInfo.PayMentid + "&gateway=" + pInfo.Gateway);
                SetLinkButton(e, "Del", "Del", pInfo.PayMentid.ToString());
            }
        }

        protected void PayMentGrid_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The model is loaded before the switch for every command, so each command argument
            // must be a payment id; Del deletes by the loaded model's id.
            pInfo = new PayMent().GetModel(Convert.ToInt32(e.CommandArgument));
            switch (e.CommandName)
            {
                case "IsEnable":
                    pInfo.IsEnable = !pInfo.IsEnable;
                    new PayMent().Update(pInfo);
                    break;
                case "IsDefault":
                    pInfo.IsDefault = !pInfo.IsDefault;
                    new PayMent().Update(pInfo);
                    break;
                case  "Del":
                    new PayMent().Delete(pInfo.PayMentid);
                    break;
            }
            
            LoadData();
        }
    }
}
