/*
 * Admin page for adding or editing a product. On the first request it attaches client-side key
 * handlers, loads the product named by the "id" query value into the form (or selects the default
 * state for a new one), and renders links from the admin's stored unit and category history. Every
 * request emits the form's script, rebuilds the extended-attribute rows and appends the supplier
 * items. Save_Click reads the form into a new Product, records the admin's habits, rejects a goods
 * number that already exists, and then updates or inserts the product together with its extended
 * attributes.
 */
namespace TalleLor.Web.Admin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Business.UserHabits;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
    using TalleLor.Controls;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AddGoods : CalveLiaAdminPage
    {
        /// <summary>
        /// Shared by Page_Load, InitExtends, InitGoodsProviders and Save_Click. On the first
        /// request of an edit it holds the stored product. On postbacks it is still the blank
        /// Product from this initializer when InitExtends and InitGoodsProviders read its Extends
        /// and FeederID, because only the first request loads the stored product.
        /// </summary>
        private Product gc = new Product();
        protected RequiredFieldValidator RequiredFieldValidator4;
        protected RequiredFieldValidator Requiredfieldvalidator;
        protected DropDownList goodsProvider1;
        protected TextBox GoodsName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected CustomValidator CustomValidator1;
        protected TextBox GoodsNumber;
        protected HtmlInputHidden ClassID;
        protected Literal hisClass;
        protected TextBox GoodsUnit;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected Literal hisUnit;
        protected TextBox GoodsCount;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RadioButtonList GoodsState;
        protected TextBox GoodsWeight;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected CheckBox GoodsAlert;
        protected TextBox AlertCount;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected TextBox MarketPrice;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox MemberPrice;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected TextBox basePrice;
        protected RegularExpressionValidator Regularexpressionvalidator7;
        protected CheckBox Showagio;
        protected TextBox Goodsagio;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected HtmlInputHidden GoodsImages;
        protected CheckBoxList GoodsSet;
        protected HtmlInputHidden SmallImgUrl;
        protected TextBox Title;
        protected TextBox Keywords;
        protected TextBox Descriptioin;
        protected HtmlTable Extends;
        protected HtmlEditor GoodsIntro;
        protected CheckBox SaveCache;
        protected Button Save;
        protected DropDownList goodsProvider;
        protected HtmlForm Form1;
        protected ValidationSummary ValidationSummary1;

        private void ListClass()
        {
        }

        /// <summary>
        /// True selects the first radio item and false the second. Save_Click reads SelectedValue
        /// through Convert.ToBoolean, so the item values must parse as booleans in this order.
        /// </summary>
        private void ListState(bool state)
        {
            if (state)
            {
                this.GoodsState.SelectedIndex = 0;
            }
            else
            {
                this.GoodsState.SelectedIndex = 1;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The authority check runs on every request, postbacks included, before any other
            // work.
            base.CheckAuth(AuthorityName.AllGoodsOperator);
            base.SmartNavigation = false;
            if (!base.IsPostBack)
            {
                this.TextAttrib();
                if (base.Request.QueryString["id"] != null)
                {
                    // When GetID yields 0, the form is filled from a blank Product instead of
                    // loading a record.
                    int num = Utils.GetID(base.Request.QueryString["id"]);
                    if (num == 0)
                    {
                        this.gc = new Product();
                    }
                    else
                    {
                        this.gc = new Product(num);
                    }
                    this.ListState(this.gc.GoodsState);
                    this.TextValue(this.gc);
                }
                else
                {
                    // A new product defaults to the first state item, the one ListState uses for
                    // true.
                    this.ListState(true);
                }
                this.InitUserHabit();
                this.ListClass();
            }
            // These three run on postbacks as well. The script and the dynamic attribute rows are
            // rebuilt on each request.
            this.Script();
            this.InitExtends();
            this.InitGoodsProviders();
        }

        private void InitDropDownList()
        {
        }

        /// <summary>
        /// Adds a hidden table row for each extended attribute of gc, with row id "_0", "_1" and so
        /// on, and lists those ids in the extendsCon script array. The classIDs list is wrapped in
        /// commas: "3,7" becomes ",3,7,", so every ID, first and last included, has a comma on both
        /// sides.
        /// </summary>
        private void InitExtends()
        {
            ProductExtend[] extends = this.gc.Extends;
            StringBuilder builder = new StringBuilder();
            builder.Append("<script language='javascript'>");
            builder.Append("var extendsCon = new Array();\n");
            for (int i = 0; i < extends.Length; i++)
            {
                HtmlTableRow row = new HtmlTableRow();
                row.Attributes["id"] = "_" + i;
                row.Attributes["classIDs"] = "," + extends[i].GetGoodsGlassIDs() + ",";
                row.Attributes["style"] = "DISPLAY:none";
                builder.Append(string.Format("extendsCon[{0}] = '{1}';\n", i, "_" + i));
                HtmlTableCell cell = new HtmlTableCell();
                cell.Attributes["class"] = "AddGoods_Left";
                cell.InnerText = extends[i].Name + "：";
                row.Cells.Add(cell);
                cell = new HtmlTableCell();
                cell.Attributes["class"] = "AddGoods_Right";
                // GetControl receives the cell that will hold the control, plus the flag true.
                cell.Controls.Add(extends[i].GetControl(cell, true));
                row.Cells.Add(cell);
                this.Extends.Rows.Add(row);
                // Attributes the shopper chooses get an extra note row. That row has no id and no
                // hidden style, so it is not listed in extendsCon.
                if (extends[i].IsUserOperate)
                {
                    row = new HtmlTableRow();
                    cell = new HtmlTableCell();
                    cell.Attributes["class"] = "AddGoods_Left";
                    row.Cells.Add(cell);
                    cell = new HtmlTableCell();
                    cell.Attributes["class"] = "AddGoods_Right_Text";
                    cell.Controls.Add(new LiteralControl("此属性供用户购物时选择"));
                    row.Cells.Add(cell);
                    this.Extends.Rows.Add(row);
                }
            }
            builder.Append("</script>");
            base.RegisterStartupScript("Extends", builder.ToString());
        }

        /// <summary>
        /// A first GoodsProvider fetches the table, then a new one wraps each row. Item values are
        /// provider IDs as strings, and the item matching gc.FeederID is preselected. If the table
        /// is null, nothing is added.
        /// </summary>
        private void InitGoodsProviders()
        {
            Components.Business.GoodsProvider provider = new Components.Business.GoodsProvider();
            DataTable goodsProviders = provider.GetGoodsProviders();
            if (goodsProviders != null)
            {
                for (int i = 0; i < goodsProviders.Rows.Count; i++)
                {
                    provider = new Components.Business.GoodsProvider(goodsProviders.Rows[i]);
                    ListItem item = new ListItem(provider.RealName, provider.ID.ToString());
                    if (this.gc.FeederID.ToString() == item.Value)
                    {
                        item.Selected = true;
                    }
                    this.goodsProvider.Items.Add(item);
                }
            }
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Renders the admin's unit history from UserHabit. Values 0 to 4 become visible setUnit
        /// links in hisUnit. Any from index 5 on go into a hidden span unitMore, and the span and
        /// the "&gt;&gt;&gt;&gt;" toggle are appended only when such extras exist. For example, 7
        /// values give 5 visible links and 2 hidden ones. Up to 15 stored category IDs are written
        /// as empty anchors named hisC, each using the HTML-attribute-encoded ID as its element id.
        /// </summary>
        private void InitUserHabit()
        {
            UserHabit userHabit = new UserHabit(base.CurrentAdmin.ID);
            string[] values = userHabit.GoodsUnitLast.Values;
            StringBuilder builder = new StringBuilder();
            for (int i = 0; (i < values.Length) && (i < 5); i++)
            {
                builder.Append(UnitLink(values[i]));
            }
            this.hisUnit.Text = builder.ToString();
            builder = new StringBuilder();
            builder.Append("<span id='unitMore' style='display:none'>");
            bool flag = false;
            for (int j = 5; j < values.Length; j++)
            {
                flag = true;
                builder.Append(UnitLink(values[j]));
            }
            builder.Append("</span><a onfocus='this.blur()' id='unitMoreOp' title='更多……' href='javascript:showMore()'>&gt;&gt;&gt;&gt;<a>");
            if (flag)
            {
                this.hisUnit.Text += builder.ToString();
            }
            values = userHabit.GoodsClassLast.Values;
            builder = new StringBuilder();
            for (int k = 0; (k < values.Length) && (k < 15); k++)
            {
                builder.Append(" <a name='hisC' id='" + HttpUtility.HtmlAttributeEncode(values[k]) + "'></a> ");
            }
            this.hisClass.Text = builder.ToString();
        }

        /// <summary>
        /// Encodes in layers. JavaScriptStringEncode makes the value safe inside the quoted JS
        /// literal. A javascript: URL is percent-decoded before it runs, so a literal % becomes
        /// %25. The whole URL is then attribute-encoded for href, and the link text is
        /// HTML-encoded. For example, unit "50%" yields href javascript:setUnit('50%25'), which the
        /// browser runs as setUnit('50%').
        /// </summary>
        private static string UnitLink(string value)
        {
            string script = "javascript:setUnit('" + HttpUtility.JavaScriptStringEncode(value).Replace("%", "%25") + "')";
            return " <a href=\"" + HttpUtility.HtmlAttributeEncode(script) + "\">" + HttpUtility.HtmlEncode(value) + "</a> ";
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Starts from a fresh Product, not the stored one. On edit, the record ID is set from the
        /// query string just before Update.
        /// </summary>
        protected void Save_Click(object sender, EventArgs e)
        {
            int[] numArray = this.SelectedList();
            this.gc = new Product();
            this.gc.ClassID1 = numArray[0];
            this.gc.ClassID2 = numArray[1];
            this.gc.ClassID3 = numArray[2];
            this.gc.ClassID4 = numArray[3];
            this.gc.ClassID5 = numArray[4];
            this.gc.Name = this.GoodsName.Text;
            this.gc.GoodsNumber = this.GoodsNumber.Text;
            this.gc.GoodsUnit = this.GoodsUnit.Text;
            // The count, alert count and three prices go through Utils.IsNumericForTry, with "10",
            // "5", "10", "10" and "10" as the second argument.
            this.gc.GoodsCount = Convert.ToInt32(Utils.IsNumericForTry(this.GoodsCount.Text, "10"));
            this.gc.GoodsState = Convert.ToBoolean(this.GoodsState.SelectedValue);
            // A blank weight leaves GoodsWeight at the Product default. Text that is not a number
            // makes Convert.ToSingle throw.
            if (this.GoodsWeight.Text.Trim() != "")
            {
                this.gc.GoodsWeight = Convert.ToSingle(this.GoodsWeight.Text);
            }
            // The alert flag is copied only when an alert count is typed. Otherwise AlertCount
            // becomes 5 and GoodsAlert keeps the Product default.
            if (this.AlertCount.Text.Trim() != "")
            {
                this.gc.GoodsAlert = Convert.ToBoolean(this.GoodsAlert.Checked);
                this.gc.AlertCount = Convert.ToInt32(Utils.IsNumericForTry(this.AlertCount.Text, "5"));
            }
            else
            {
                this.gc.AlertCount = 5;
            }
            this.gc.MarketPrice = Convert.ToDecimal(Utils.IsNumericForTry(this.MarketPrice.Text, "10"));
            this.gc.MemberPrice = Convert.ToDecimal(Utils.IsNumericForTry(this.MemberPrice.Text, "10"));
            this.gc.BasePrice = Convert.ToDecimal(Utils.IsNumericForTry(this.basePrice.Text, "10"));
            // The image URL comes from GoodsImages, falling back to the SmallImgUrl hidden value.
            // TextValue puts the stored BigImgUrl into both. The small image name is derived only
            // when the result is not blank.
            this.gc.BigImgUrl = this.GoodsImages.Value;
            if (this.gc.BigImgUrl == "")
            {
                this.gc.BigImgUrl = this.SmallImgUrl.Value;
            }
            if (this.gc.BigImgUrl.Trim() != "")
            {
                this.gc.SmallImgUrl = SFile.GetSmallImageNameForUrl(this.gc.BigImgUrl);
                this.gc.InitSmallImgUrlByBigImgUrls();
            }
            // GoodsSet must have at least two items: item 0 sets GoodsAtSale and item 1 sets
            // GoodsBest.
            this.gc.GoodsAtSale = Convert.ToBoolean(this.GoodsSet.Items[0].Selected);
            this.gc.GoodsBest = Convert.ToBoolean(this.GoodsSet.Items[1].Selected);
            this.gc.Keywords = this.Keywords.Text;
            this.gc.Description = this.Descriptioin.Text;
            this.gc.GoodsIntro = this.GoodsIntro.Text;
            this.gc.Title = this.Title.Text;
            this.gc.FeederID = Utils.GetID(this.goodsProvider.SelectedValue);
            // Habits are saved before the duplicate goods-number check, so they are recorded even
            // when the save is then rejected.
            this.SaveHabit(this.gc);
            if (base.Request.QueryString["id"] != null)
            {
                // Uses "0" as the IsNumericForTry default for the id. When CheckHaveGoodsNumber
                // returns true, nothing is saved and the page stays as it is.
                this.gc.ID = Convert.ToInt32(Utils.IsNumericForTry(base.Request.QueryString["id"], "0"));
                if (!this.CheckHaveGoodsNumber(this.gc))
                {
                    this.gc.Update();
                    this.gc.UpdateExtend(this.Extends);
                    // The whole incoming query string is passed on to ViewGoods.aspx.
                    MessageBox.ShowAndRedirect(this.Page, "商品修改成功！", "ViewGoods.aspx?" + base.Request.QueryString);
                }
            }
            else if (!this.CheckHaveGoodsNumber(this.gc))
            {
                this.gc.JoinDate = DateTime.Now;
                this.gc.Insert();
                // The new ID is read back with GetMaxGoodsID after Insert. UpdateExtend needs
                // gc.ID, so this step must come first.
                this.gc.ID = this.gc.GetMaxGoodsID();
                this.gc.UpdateExtend(this.Extends);
                // With SaveCache checked, the admin stays on this page after the message instead
                // of being redirected to the list.
                if (this.SaveCache.Checked)
                {
                    MessageBox.Show(this.Page, "商品添加成功，请继续添加同类商品");
                }
                else
                {
                    MessageBox.ShowAndRedirect(this.Page, "商品添加成功！", "ViewGoods.aspx");
                }
            }
        }

        /// <summary>
        /// When the goods number exists, registers a script that alerts and refocuses the
        /// goods-number box. Clearing and restoring its value places the caret at the end. Returns
        /// true when the number exists, which the caller treats as "do not save".
        /// </summary>
        private bool CheckHaveGoodsNumber(Product gc)
        {
            bool flag = gc.CheckHaveGoodsNumber();
            if (flag)
            {
                this.Page.RegisterStartupScript("CheckHaveGoodsNumber", "<script>alert('商品货号已经存在!');var num = document.getElementById('" + this.GoodsNumber.ClientID + "');if(num != null){num.focus();var te = num.value;num.value = '';num.value = te;num.focus();}</script>");
            }
            return flag;
        }

        /// <summary>
        /// Splits the comma-separated ClassID hidden value into exactly five levels. Missing
        /// positions stay 0 and extra pieces are ignored. For example, "12,34" gives [12, 34, 0, 0,
        /// 0]. TextValue writes the same five-part format.
        /// </summary>
        private int[] SelectedList()
        {
            int[] numArray = new int[5];
            string[] strArray = this.ClassID.Value.Split(new char[] { ',' });
            for (int i = 0; i < numArray.Length; i++)
            {
                if (i < strArray.Length)
                {
                    numArray[i] = Utils.GetID(strArray[i]);
                }
            }
            return numArray;
        }

        /// <summary>
        /// Registered on every request under the key "Goods". It focuses the name box and appends
        /// the CheckInputNumber and AutoShowUpImage functions from Source. It fills a con map from
        /// server names to ClientIDs, then calls ShowAlert with 'isAuto'.
        /// </summary>
        private void Script()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<script language='javascript'>");
            builder.Append("document.forms[0]." + this.GoodsName.ClientID + ".focus();");
            builder.Append(Source.GetJsForHashTable()[JSFunction.CheckInputNumber].ToString());
            builder.Append(Source.GetJsForHashTable()[JSFunction.AutoShowUpImage].ToString());
            builder.Append("var con = new Array();\n");
            builder.Append("con[\"SmallImgUrl\"] = \"" + this.SmallImgUrl.ClientID + "\";\n");
            builder.Append("con[\"Showagio\"] = \"" + this.Showagio.ClientID + "\";\n");
            builder.Append("con[\"Goodsagio\"] = \"" + this.Goodsagio.ClientID + "\";\n");
            builder.Append("con[\"MarketPrice\"] = \"" + this.MarketPrice.ClientID + "\";\n");
            builder.Append("con[\"MemberPrice\"] = \"" + this.MemberPrice.ClientID + "\";\n");
            builder.Append("con[\"basePrice\"] = \"" + this.basePrice.ClientID + "\";\n");
            builder.Append("con[\"AlertCount\"] = \"" + this.AlertCount.ClientID + "\";\n");
            builder.Append("con[\"GoodsImages\"] = \"" + this.GoodsImages.ClientID + "\";\n");
            // The ClassID entry is keyed by the control's ID rather than a fixed string, so its
            // key follows the control's server name.
            builder.Append("con['" + this.ClassID.ID + "'] = '" + this.ClassID.ClientID + "';con['GoodsUnit']='" + this.GoodsUnit.ClientID + "';\n");
            builder.Append("ShowAlert(document.forms[0]." + this.GoodsAlert.ClientID + ",document.forms[0],'isAuto');");
            builder.Append("</script>");
            base.RegisterStartupScript("Goods", builder.ToString());
        }

        /// <summary>
        /// A unit is added to GoodsUnitLast only when the history is empty or its first value
        /// differs from this unit. Non-zero category IDs are added from level 5 down to level 1. A
        /// single Update call then stores both lists.
        /// </summary>
        private void SaveHabit(Product goods)
        {
            UserHabit userHabit = new UserHabit(base.CurrentAdmin.ID);
            if ((userHabit.GoodsUnitLast.Values.Length == 0) || (userHabit.GoodsUnitLast.Values[0] != goods.GoodsUnit))
            {
                userHabit.GoodsUnitLast.AddValue(goods.GoodsUnit);
            }
            if (goods.ClassID5 != 0)
            {
                userHabit.GoodsClassLast.AddValue(goods.ClassID5.ToString());
            }
            if (goods.ClassID4 != 0)
            {
                userHabit.GoodsClassLast.AddValue(goods.ClassID4.ToString());
            }
            if (goods.ClassID3 != 0)
            {
                userHabit.GoodsClassLast.AddValue(goods.ClassID3.ToString());
            }
            if (goods.ClassID2 != 0)
            {
                userHabit.GoodsClassLast.AddValue(goods.ClassID2.ToString());
            }
            if (goods.ClassID1 != 0)
            {
                userHabit.GoodsClassLast.AddValue(goods.ClassID1.ToString());
            }
            userHabit.Update();
        }

        /// <summary>
        /// Integer boxes get InputNum and price and discount boxes get InputNumPoint. MarketPrice,
        /// basePrice and Goodsagio also call MarkPrice on keyup, but MemberPrice does not. Called
        /// only on the first request.
        /// </summary>
        private void TextAttrib()
        {
            this.GoodsAlert.Attributes.Add("onclick", "ShowAlert(this,forms[0])");
            this.GoodsCount.Attributes.Add("onkeydown", "return InputNum()");
            this.AlertCount.Attributes.Add("onkeydown", "return InputNum()");
            this.MarketPrice.Attributes.Add("onkeydown", "return InputNumPoint()");
            this.MarketPrice.Attributes.Add("onkeyup", "MarkPrice(this,forms[0])");
            this.MemberPrice.Attributes.Add("onkeydown", "return InputNumPoint()");
            this.basePrice.Attributes.Add("onkeydown", "return InputNumPoint()");
            this.basePrice.Attributes.Add("onkeyup", "MarkPrice(this,forms[0])");
            this.Goodsagio.Attributes.Add("onkeyup", "MarkPrice(this,forms[0])");
            this.Goodsagio.Attributes.Add("onkeydown", "return InputNumPoint()");
            this.GoodsIntro.FormBar = false;
            this.GoodsIntro.InsertBar = false;
            this.GoodsIntro.Width = 600;
            this.GoodsIntro.Height = 350;
        }

        /// <summary>
        /// Copies the product into the form. The two image hidden fields both get BigImgUrl.
        /// ClassID is written as "c1,c2,c3,c4,c5", for example "8,15,0,0,0", the format
        /// SelectedList parses back.
        /// </summary>
        private void TextValue(Product gc)
        {
            this.GoodsName.Text = gc.Name;
            this.GoodsNumber.Text = gc.GoodsNumber;
            this.GoodsUnit.Text = gc.GoodsUnit;
            this.GoodsCount.Text = gc.GoodsCount.ToString();
            this.GoodsWeight.Text = gc.GoodsWeight.ToString();
            this.GoodsAlert.Checked = gc.GoodsAlert;
            this.AlertCount.Text = gc.AlertCount.ToString();
            this.MarketPrice.Text = gc.MarketPrice.ToString();
            this.MemberPrice.Text = gc.MemberPrice.ToString();
            this.basePrice.Text = gc.BasePrice.ToString();
            this.SmallImgUrl.Value = gc.BigImgUrl;
            this.GoodsSet.Items[0].Selected = gc.GoodsAtSale;
            this.GoodsSet.Items[1].Selected = gc.GoodsBest;
            this.GoodsIntro.Text = gc.GoodsIntro;
            this.Keywords.Text = gc.Keywords;
            this.Descriptioin.Text = gc.Description;
            this.GoodsImages.Value = gc.BigImgUrl;
            this.Title.Text = gc.Title;
            this.ClassID.Value = string.Concat(new object[] { gc.ClassID1, ",", gc.ClassID2, ",", gc.ClassID3, ",", gc.ClassID4, ",", gc.ClassID5 });
        }
    }
}
