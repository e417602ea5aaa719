/*
 * Shows the placed order's id and total from the oid and orderMoney query values. The pay button
 * loads the order by oid and passes it to PayConfig.Pay.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.BLL;
using TalleLor.Model;
using TalleLor.Config;
using TalleLor.Utility;
using TalleLor.Web.Component;

namespace TalleLor.Web.Themes.Default
{
    public partial class ShopSucceed : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                LoadData();
        }

        private void LoadData()
        {
            SetLitreal(OrderId, GetStringPara("oid"));
            SetLitreal(Total, ThemeConfig.GetMoneySign(GetDecimalPara("orderMoney")));
        }
        protected void Pay_Click(object sender, EventArgs e)
        {
            // The order is reloaded from storage by id; only the displayed total comes from the
            // query string.
            TalleLor.Pay.PayConfig.Pay(new Orders().GetModel(GetStringPara("oid")));
        }
    }
}
