using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TalleLor.Components.Utility;
using TalleLor.Components.Utility.SkinLanguage;
using Business = TalleLor.Components.Business;
using Configs = TalleLor.Components.Configs;

namespace TalleLor.Components.WebBase
{
    /// <summary>
    /// 用户控件基类
    /// </summary>
    public class CalveLiaControl : System.Web.UI.UserControl
    {
        protected DataRowView drv;
        protected DataView dataView;
        protected DataTable dt = new DataTable();

        /// <summary>
        /// 获得管理员信息
        /// </summary>
        Business.Admin currentAdmin;
        protected Business.Admin CurrentAdmin
        {
            get
            {
                // Built lazily from the cookie on first use and then cached for the life of this
                // control.
                if (currentAdmin == null) InitCurrentAdmin();
                return currentAdmin;
            }
        }

        private void InitCurrentAdmin()
        {
            currentAdmin = new TalleLor.Components.Business.Admin();
            currentAdmin.InitFromCookie();
        }

        protected Literal RecommendGoodsMoreLink;
        protected Literal NewGoodsMoreLink;
        protected Literal SaleGoodsMoreLink;
        protected Literal BulletinMoreLink;
        protected Literal ShopName;

        /// <summary>
        /// 网店的完整地址（http://域名/虚拟目录/），控件中的链接以它开头时不受页面所在目录影响
        /// </summary>
        protected string domainWeb
        {
            get { return Utils.SiteUrlAndPath; }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Page_Load is wired up by AutoEventWireup; InitializeComponent adds no handlers.
            BinderControl();
        }

        /// <summary>
        /// 添加推荐商品更多链接
        /// </summary>
        private void BinderControl()
        {
            // Each placeholder is optional in the markup, so an absent control is skipped rather
            // than dereferenced.
            if (RecommendGoodsMoreLink != null)
            {
                RecommendGoodsMoreLink.Text = UrlLink.GetGoodsCenterLink("1");
            }

            if (SaleGoodsMoreLink != null)
            {
                SaleGoodsMoreLink.Text = UrlLink.GetGoodsCenterLink("0");
            }

            if (NewGoodsMoreLink != null)
            {
                // Null is passed where the other links pass "1" or "0", giving a goods-centre link
                // with no filter value.
                NewGoodsMoreLink.Text = UrlLink.GetGoodsCenterLink(null);
            }

            if (BulletinMoreLink != null)
            {
                BulletinMoreLink.Text = UrlLink.GetBulletinListLink("1");
            }

            if (ShopName != null)
            {
                ShopName.Text = Configs.BasicConfig.Current.ShopName;
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so any handlers it adds are attached
            // before Init fires.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// 语言包
        /// </summary>
        StageLanguage language;
        protected StageLanguage Language
        {
            get
            {
                // Cached after the first read, so a later change to StageLanguage.Current is not
                // seen by this control.
                if (language == null) language = StageLanguage.Current;
                return language;
            }
        }

        #region 通用方法

        /// <summary>
        /// 绑定 LIteral 对象的 Text 属性
        /// </summary>
        /// <param name="lt">LIteral 对象</param>
        /// <param name="content">要绑定的内容</param>
        protected void BinderLiteral(Literal lt, string content)
        {
            if (lt != null)
            {
                lt.Text = content;
            }
        }

        /// <summary>
        /// 绑定 LIteral 对象的 Text 属性
        /// </summary>
        /// <param name="lt">LIteral 对象</param>
        /// <param name="content">要绑定的内容</param>
        /// <param name="count">截取字符串个数</param>
        protected void BinderLiteral(Literal lt, string content, int count)
        {
            if (lt != null)
            {
                // The text is cut to count characters by Utils.Left before it is assigned.
                content = Utils.Left(content, count);
                lt.Text = content;
            }
        }

        /// <summary>
        /// 绑定 TextBox 对象的 Text 属性
        /// </summary>
        /// <param name="tb">TextBox 对象</param>
        /// <param name="content">要绑定的内容</param>
        protected void BinderTextBox(TextBox tb, string content)
        {
            if (tb != null)
            {
                tb.Text = content;
            }
        }

        /// <summary>
        /// 绑定 Html A 对象的缺货确认提示
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        protected void BinderHtmlAnchorConfirmLackGoods(HtmlAnchor ha)
        {
            if (ha != null)
            {
                // An empty HRef together with a confirm() handler means clicking only shows the
                // out-of-stock message.
                ha.HRef = "";
                // The language text goes into a single-quoted JavaScript string, so it must not
                // contain a single quote or a line break.
                ha.Attributes.Add("onclick", "return confirm('" + StageLanguage.Current.ShowGoods_LackGoods + "')");
            }
        }

        /// <summary>
        /// 绑定 Html A 对象的 onclick 属性
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="href">连接</param>
        /// <param name="title">连接标题</param>
        protected void BinderHtmlAnchorFavorite(HtmlAnchor ha, string href, string title)
        {
            if (ha != null)
            {
                // The anchor must already carry an onclick holding the $GoodsURL$ and $GoodsName$
                // tokens; a missing onclick attribute is null and Replace then throws.
                ha.Attributes["onclick"] = ha.Attributes["onclick"].Replace("$GoodsURL$", href).Replace("$GoodsName$", title);
                ha.HRef = href;
            }
        }

        /// <summary>
        /// 绑定 Html A 对象到连接
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="isblank">是否连接打开新窗体。true打开；false不打开</param>
        /// <param name="href">连接</param>
        /// <param name="title">连接标题</param>
        protected void BinderHtmlAnchor(HtmlAnchor ha, bool isblank, string href, string title)
        {
            // Passing -1 as the count means the inner text is not shortened; a null inner text
            // leaves the existing text alone.
            BinderHtmlAnchor(ha, null, href, -1, isblank, title);
        }

        /// <summary>
        /// 绑定 Html A 的连接
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="hRef">连接</param>
        protected void BinderHtmlAnchor(HtmlAnchor ha, string hRef)
        {
            if (ha != null)
            {
                ha.HRef = hRef;
            }
        }

        /// <summary>
        /// 绑定 Html A 到连接
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="href">连接</param>
        /// <param name="isblank">是否连接打开新窗体。true打开；false不打开</param>
        protected void BinderHtmlAnchor(HtmlAnchor ha, string href, bool isblank)
        {
            BinderHtmlAnchor(ha, null, href, -1, isblank, null);
        }

        /// <summary>
        /// 绑定 Html A 到连接
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="innerText"></param>
        /// <param name="href">连接</param>
        /// <param name="isblank">是否连接打开新窗体。true打开；false不打开</param>
        protected void BinderHtmlAnchor(HtmlAnchor ha, string innerText, string href, bool isblank)
        {
            BinderHtmlAnchor(ha, innerText, href, -1, isblank, null);
        }

        /// <summary>
        /// 绑定 Html A 到连接
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="innerText"></param>
        /// <param name="href">连接</param>
        /// <param name="isblank">是否连接打开新窗体。true打开；false不打开</param>
        /// <param name="title">连接标题</param>
        protected void BinderHtmlAnchor(HtmlAnchor ha, string innerText, string href, bool isblank, string title)
        {
            BinderHtmlAnchor(ha, innerText, href, -1, isblank, title);
        }

        /// <summary>
        /// 绑定 Html A 到连接
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="innerText"></param>
        /// <param name="href">连接</param>
        /// <param name="innerTextTopCount">innerText截取字符串个数</param>
        /// <param name="isblank">是否连接打开新窗体。true打开；false不打开</param>
        protected void BinderHtmlAnchor(HtmlAnchor ha, string innerText, string href, int innerTextTopCount, bool isblank)
        {
            BinderHtmlAnchor(ha, innerText, href, innerTextTopCount, isblank, null);
        }

        /// <summary>
        /// 绑定 Html A 到连接
        /// </summary>
        /// <param name="ha">HtmlAnchor 对象</param>
        /// <param name="innerText"></param>
        /// <param name="href">连接</param>
        /// <param name="innerTextTopCount">innerText截取字符串个数</param>
        /// <param name="isblank">是否连接打开新窗体。true打开；false不打开</param>
        /// <param name="title">连接标题</param>
        protected void BinderHtmlAnchor(HtmlAnchor ha, string innerText, string href, int innerTextTopCount, bool isblank, string title)
        {
            if (ha != null)
            {
                // Only the empty string falls back to "#1"; a null href is assigned as is.
                if (href != "")
                {
                    ha.HRef = href;
                }
                else
                {
                    ha.HRef = "#1";
                }

                // A count of -1 or 0 means "no limit"; any other value cuts the text with
                // Utils.Left.
                if (innerText != null && innerTextTopCount != -1 && innerTextTopCount != 0)
                {
                    ha.InnerText = Utils.Left(innerText, innerTextTopCount);
                }
                else if (innerText != null)
                {
                    ha.InnerText = innerText;
                }

                if (title != null)
                {
                    // Attributes.Add on a key that already exists replaces its value, so calling
                    // this again leaves a single title.
                    ha.Attributes.Add("title", title);
                }

                // Target is only ever set, never cleared, so a false flag keeps whatever target
                // the markup gave.
                if (isblank)
                {
                    ha.Target = "_blank";
                }
            }
        }

        /// <summary>
        /// 绑定 LinkButton 对象的 CommandArgument 属性
        /// </summary>
        /// <param name="lb">LinkButton 对象</param>
        /// <param name="commandArgument">commandArgument 属性</param>
        protected void BinderLinkButton(LinkButton lb, string commandArgument)
        {
            if (lb != null)
            {
                lb.CommandArgument = commandArgument;
            }
        }

        /// <summary>
        /// 绑定 RadioButton 对象的 Checked 属性
        /// </summary>
        /// <param name="radioButton">RadioButton 对象</param>
        /// <param name="_checked">Checked 属性值</param>
        protected void BinderRadioButton(RadioButton radioButton, string text, bool _checked)
        {
            if (radioButton != null)
            {
                radioButton.Checked = _checked;
                radioButton.Text = text;
            }
        }

        #region 绑定Repeater


        /// <summary>
        /// 绑定 Repeater 对象的 DataSource 属性
        /// </summary>
        /// <param name="Repeater">Repeater 对象</param>
        /// <param name="dataView">DataView 对象</param>
        protected void BinderRepeater(System.Web.UI.WebControls.Repeater repeater, object dataView)
        {
            if (repeater != null)
            {
                // DataBind runs right after the source is set, so the control renders the data
                // immediately; a null source binds no rows.
                repeater.DataSource = dataView;

                repeater.DataBind();
            }
        }

        /// <summary>
        /// 绑定 DataList 对象的 DataSource 属性
        /// </summary>
        /// <param name="Repeater">DataList 对象</param>
        /// <param name="dataView">DataView 对象</param>
        protected void BinderRepeater(System.Web.UI.WebControls.DataList repeater, object dataView)
        {
            if (repeater != null)
            {
                repeater.DataSource = dataView;

                repeater.DataBind();
            }
        }

        /// <summary>
        /// 绑定 Repeater 对象的 DataSource 属性
        /// </summary>
        /// <param name="Repeater">Repeater 对象</param>
        /// <param name="DataTable">DataTable 对象</param>
        protected void BinderRepeater(System.Web.UI.WebControls.Repeater repeater, DataTable dataTable)
        {
            if (repeater != null)
            {
                repeater.DataSource = dataTable;

                repeater.DataBind();
            }
        }

        #endregion

        /// <summary>
        /// 绑定 HtmlImage 对象的 Src 属性
        /// </summary>
        /// <param name="img">HtmlImage 对象</param>
        /// <param name="src">Src 属性</param>
        protected void BinderHtmlImage(System.Web.UI.HtmlControls.HtmlImage img, string src)
        {
            // Empty strings mean "leave unset": no height, width or alt is written.
            BinderHtmlImage(img, src, "", "", "");
        }

        /// <summary>
        /// 绑定 HtmlImage 对象的 Src 属性
        /// </summary>
        /// <param name="img">HtmlImage 对象</param>
        /// <param name="src">Src 属性</param>
        /// <param name="title">Alt 属性</param>
        protected void BinderHtmlImage(System.Web.UI.HtmlControls.HtmlImage img, string src, string title)
        {
            BinderHtmlImage(img, src, "", "", title);
        }

        /// <summary>
        /// 绑定 HtmlImage 对象的 Src 属性
        /// </summary>
        /// <param name="img">HtmlImage 对象</param>
        /// <param name="src">Src 属性</param>
        /// <param name="height">Height 属性</param>
        /// <param name="width">Width 属性</param>
        /// <param name="title">Alt 属性</param>
        protected void BinderHtmlImage(System.Web.UI.HtmlControls.HtmlImage img, string src, string height, string width, string title)
        {
            if (img != null)
            {
                img.Src = src;

                if (height != "")
                {
                    // A non-empty value must parse as an integer, or Convert.ToInt32 throws
                    // FormatException.
                    img.Height = Convert.ToInt32(height);
                }
                if (width != "")
                {
                    img.Width = Convert.ToInt32(width);
                }
                if (title != "")
                {
                    img.Alt = title;
                }
            }
        }

        protected void BinderHyperLink(System.Web.UI.WebControls.HyperLink hyperLink, string href, string imageSrc, bool isBlank, string text)
        {
            if (hyperLink != null)
            {
                // For each argument, null keeps the control's current value, so callers can update
                // only some fields.
                hyperLink.ImageUrl = imageSrc == null ? hyperLink.ImageUrl : imageSrc;

                hyperLink.NavigateUrl = href == null ? hyperLink.NavigateUrl : href;

                // The title is added even when text is null, which writes no useful title.
                hyperLink.Attributes.Add("title", text);

                hyperLink.Text = text == null ? hyperLink.Text : text;

                if (isBlank) hyperLink.Target = "_blank";
            }
        }

        /// <summary>
        /// 绑定 HyperLink 对象的连接
        /// </summary>
        /// <param name="hyperLink">HyperLink 对象</param>
        /// <param name="href">连接</param>
        protected void BinderHyperLink(HyperLink hyperLink, string href)
        {
            BinderHyperLink(hyperLink, href, null, false, null);
        }

        /// <summary>
        /// 绑定 HyperLink 对象的文字和连接
        /// </summary>
        /// <param name="hyperLink">HyperLink 对象</param>
        /// <param name="text">文字</param>
        /// <param name="href">连接</param>
        /// <param name="isBlank">是否连接打开新窗体</param>
        protected void BinderHyperLink(HyperLink hyperLink, string text, string href, bool isBlank)
        {
            BinderHyperLink(hyperLink, href, null, isBlank, text);
        }

        /// <summary>
        /// 绑定 DataGrid 的数据模板
        /// </summary>
        /// <param name="e">DataGridItemEventArgs 事件</param>
        /// <param name="dataGrid">DataGrid</param>
        /// <param name="noDataText">提示显示的字符串</param>
        protected void SetNoDataStyle(DataGridItemEventArgs e, DataGrid dataGrid, string noDataText)
        {
            // Intended for the footer item. With no data rows, the first cell spans the row and
            // shows the message; otherwise the footer is hidden.
            if (dataGrid.Items.Count == 0)
            {
                e.Item.Cells[0].CssClass = "List_Footer_NoData";
                // The span is Cells.Count - 1 even though the other cells are hidden, so the span
                // covers one column fewer than the row has.
                e.Item.Cells[0].ColumnSpan = e.Item.Cells.Count - 1;
                e.Item.Cells[0].Text = noDataText;

                // The first column is forced visible, since the message is drawn in its cell.
                dataGrid.Columns[0].Visible = true;

                // Starts at 1 so the cell that holds the message stays shown.
                for (int i = 1; i < e.Item.Cells.Count; i++)
                {
                    e.Item.Cells[i].Visible = false;
                }
            }
            else
            {
                e.Item.Visible = false;
            }
        }

        #endregion
    }
}
