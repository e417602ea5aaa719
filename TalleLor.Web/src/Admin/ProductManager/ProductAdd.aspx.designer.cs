namespace TalleLor.Web.Admin.ProductManager
{
    public partial class ProductAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList CategoryId;
        protected global::TalleLor.Controls.HelpTip HelpTip3;
        protected global::System.Web.UI.WebControls.DropDownList BrandId;
        protected global::TalleLor.Controls.HelpTip HelpTip6;
        protected global::System.Web.UI.WebControls.RadioButtonList ReleaseType;
        protected global::TalleLor.Controls.HelpTip HelpTip5;
        protected global::System.Web.UI.WebControls.TextBox Name;
        protected global::TalleLor.Controls.Validate Validate1;
        protected global::System.Web.UI.WebControls.TextBox Number;
        protected global::TalleLor.Controls.Validate Validate6;
        protected global::System.Web.UI.WebControls.TextBox Unit;
        protected global::TalleLor.Controls.Validate Validate10;
        protected global::System.Web.UI.WebControls.TextBox Weight;
        protected global::TalleLor.Controls.Validate Validate12;
        protected global::System.Web.UI.WebControls.TextBox CostPrice;
        protected global::TalleLor.Controls.Validate Validate7;
        protected global::System.Web.UI.WebControls.TextBox MarketPrice;
        protected global::TalleLor.Controls.Validate Validate8;
        protected global::System.Web.UI.WebControls.TextBox SalePrice;
        protected global::TalleLor.Controls.Validate Validate9;
        protected global::System.Web.UI.WebControls.TextBox Stocks;
        protected global::TalleLor.Controls.Validate Validate15;
        protected global::System.Web.UI.WebControls.TextBox Lowest;
        protected global::TalleLor.Controls.Validate Validate13;
        protected global::System.Web.UI.WebControls.TextBox Highest;
        protected global::TalleLor.Controls.Validate Validate14;
        protected global::System.Web.UI.WebControls.RadioButtonList Discount;
        protected global::TalleLor.Controls.HelpTip HelpTip7;
        protected global::System.Web.UI.WebControls.TextBox Point;
        protected global::TalleLor.Controls.Validate Validate11;
        protected global::System.Web.UI.WebControls.CheckBoxList CategorySet;
        protected global::TalleLor.Controls.HelpTip HelpTip4;
        protected global::System.Web.UI.WebControls.TextBox Keywords;
        protected global::TalleLor.Controls.Validate Validate3;
        protected global::System.Web.UI.WebControls.TextBox ShortIntroduce;
        protected global::TalleLor.Controls.Validate Validate5;
        protected global::System.Web.UI.WebControls.HiddenField SmallImages;
        protected global::FredCK.FCKeditorV2.FCKeditor Introduce;
        protected global::TalleLor.Controls.Submit Save;
    }
}
