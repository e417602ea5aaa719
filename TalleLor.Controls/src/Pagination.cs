/*
 * Renders a paging bar inside a span. The bar shows a record and page summary, first and previous
 * entries, a window of numbered pages, next and last entries, and a jump-to-page list. InitPage
 * stores the totals, page size, current page and data, and cuts one page of rows out of the table
 * when the whole result is supplied. CreateChildControls then derives the page count and builds
 * the bar from those fields. In LinkButton mode the entries and the list post back and surface as
 * the public events. Otherwise the entries are anchors built from PagingTemplate and the list
 * navigates in the browser through registered script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;

namespace TalleLor.Controls
{
    /// <summary>
    /// 按动分页显示控件
    /// </summary>
    [ToolboxData("<{0}:Pagination runat=server></{0}:Pagination>")]
    [DefaultProperty("Text")]
    public class Pagination : System.Web.UI.WebControls.WebControl, IPostBackEventHandler, INamingContainer
    {
        #region 定义事件
        /// <summary>
        /// Backing delegate for ChangePageClick. Every page LinkButton routes its Command event
        /// here through lb_Command, with a zero-based page index as CommandArgument.
        /// </summary>
        event System.Web.UI.WebControls.CommandEventHandler ChangePage;
        public event System.Web.UI.WebControls.CommandEventHandler ChangePageClick
        {
            add { ChangePage += value; }
            remove { ChangePage -= value; }
        }
        event System.EventHandler ChangeSelected;
        public event System.EventHandler SelectedChangePage
        {
            add { ChangeSelected += value; }
            remove { ChangeSelected -= value; }
        }
        /// <summary>
        /// Each page LinkButton is wired to both Click and Command, so one click raises this event
        /// and ChangePage.
        /// </summary>
        event System.EventHandler ChangePageLinkClick;
        public event System.EventHandler ChangePageClickA
        {
            add { ChangePageLinkClick += value; }
            remove { ChangePageLinkClick -= value; }
        }
        #endregion

        #region 属性
        //分页条背景色
        private string barBackGroundColor = "#F1F1F1";
        [Category("Appearance"),
        Description("分页条背景色"),
        Bindable(true),
        DefaultValue("#F1F1F1")]
        public string BarBackGroundColor
        {
            get { return this.barBackGroundColor; }
            set { this.barBackGroundColor = value; }
        }
        //分页条带链接数字颜色
        private string barLinkColor = "Navy";
        [Category("Appearance"),
        Description("分页条带链接数字颜色"),
        Bindable(true),
        DefaultValue("Navy")]
        public string BarLinkColor
        {
            get { return this.barLinkColor; }
            set { this.barLinkColor = value; }
        }
        //分页条当前页数字颜色
        private string barCurrentColor = "#EEEEEE";
        [Category("Appearance"),
        Description("分页条当前页数字颜色"),
        Bindable(true),
        DefaultValue("#EEEEEE")]
        public string BarCurrentColor
        {
            get { return this.barCurrentColor; }
            set { this.barCurrentColor = value; }
        }
        //总记录数
        private int totalRecord = 0;
        [Category("Behavior"),
        Description("总记录数"),
        Bindable(false),
        DefaultValue(0)]
        public int TotalRecord
        {
            get { return this.totalRecord; }
            set { this.totalRecord = value; }
        }
        //每页显示记录数
        private int pageSize = 10;
        [Category("Behavior"),
        Description("每页显示记录数"),
        Bindable(true),
        DefaultValue(0)]
        public int PageSize
        {
            get { return this.pageSize; }
            set { this.pageSize = value; }
        }
        //总页数
        private int totalPage = 0;
        /// <summary>
        /// Read-only. It is assigned only in CreateChildControls, so it reads 0 until the child
        /// controls have been built.
        /// </summary>
        [Category("Behavior"),
        Description("总页数"),
        Bindable(true),
        DefaultValue(0)]
        public int TotalPage
        {
            get { return this.totalPage; }
        }
        //当前页值
        private int currentPageIndex = 1;
        [Category("Behavior"),
        Description("当前页值"),
        Bindable(true),
        DefaultValue(1)]
        public int CurrentPageIndex
        {
            get { return this.currentPageIndex; }
            set { this.currentPageIndex = value; }
        }

        //显示的分页按钮数 
        private int pageNumber = 5;
        [Category("Behavior"),
        Description("显示的分页按钮数"),
        Bindable(true),
        DefaultValue(5)]
        public int PageNumber
        {
            get { return this.pageNumber; }
            set { this.pageNumber = value; }
        }

        /// <summary>
        /// Scratch values for CreateChildControls: the first and last numbered page shown, and the
        /// number of pages after the current one.
        /// </summary>
        private int start = 0;
        private int end = 0;
        private int pg = 0;

        private DataSourceType dataSourceType = DataSourceType.AllData;
        public DataSourceType DataSourceType
        {
            get
            {
                return this.dataSourceType;
            }
            set
            {
                this.dataSourceType = value;
            }
        }

        /// <summary>
        /// Set only by InitPage. After an AllData call it holds just the current page's rows;
        /// otherwise it holds the table passed in.
        /// </summary>
        private DataTable dataSource;
        public DataTable DataSource
        {
            get
            {
                return this.dataSource;
            }
        }

        private ButtonType buttonType = ButtonType.LinkButton;
        public ButtonType ButtonType
        {
            get
            {
                return this.buttonType;
            }
            set
            {
                this.buttonType = value;
            }
        }

        /// <summary>
        /// Must be set when ButtonType is HyperLink, because LinkInfo throws while it is null. Its
        /// $Page$ marker is replaced by a one-based page number to form each link URL.
        /// </summary>
        private string pagingTemplate = null;
        public string PagingTemplate
        {
            get
            {
                return this.pagingTemplate;
            }
            set
            {
                this.pagingTemplate = value;
            }
        }
        #endregion

        /// <summary>
        /// 初始化分页数据
        /// </summary>
        /// <param name="dst">数据库内部分页或客户端分页 </param>
        public void InitPage(DataTable _dataSource, DataSourceType dst, int _pageSize, int currentPage, int recordCount)
        {
            // The fields are stored for every mode so CreateChildControls can use them. When dst
            // is not AllData, the supplied table is kept unchanged.
            dataSourceType = dst;//分页类型
            totalRecord = recordCount;//总记录数
            pageSize = _pageSize;//页大小
            currentPageIndex = currentPage;//当前页码
            dataSource = _dataSource;
            if (dst == DataSourceType.AllData)
            {
                // A new table with the same column types receives the copied rows. Its columns are
                // named from each source column's Caption.
                dataSource = new DataTable();
                if (_dataSource != null)
                {
                    for (int c = 0; c < _dataSource.Columns.Count; c++)
                    {
                        dataSource.Columns.Add(new DataColumn(_dataSource.Columns[c].Caption, _dataSource.Columns[c].DataType));
                    }
                    // Example: pageSize 10 and currentPage 3 give rows 20 up to, but not
                    // including, 30. currentPage 0 gives -10, which is clamped to 0. The end is
                    // capped by recordCount, and the loop also stops at the source table's row
                    // count.
                    long start_row_number = pageSize * (currentPage - 1);
                    if (start_row_number < 0)
                    {
                        start_row_number = 0;
                    }
                    long end_row_number = start_row_number + pageSize;
                    if (end_row_number > recordCount)
                    {
                        end_row_number = recordCount;
                    }
                    for (long r = start_row_number; r < end_row_number && r < _dataSource.Rows.Count; r++)
                    {
                        DataRow dr = dataSource.NewRow();
                        for (int c = 0; c < _dataSource.Columns.Count; c++)
                        {
                            // Values are copied by column position through ItemArray, so both
                            // tables keep the same column order.
                            dr[c] = _dataSource.Rows[(int)r].ItemArray[c];
                        }
                        dataSource.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Required by IPostBackEventHandler and does nothing. Post-backs are handled by the child
        /// LinkButtons and the DropDownList, which raise this control's events.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
        }


        /// <summary>
        /// The control's outer tag renders as a span.
        /// </summary>
        public Pagination()
            : base(HtmlTextWriterTag.Span)
        {

        }

        protected override void CreateChildControls()
        {
            // Integer division gives the page count. 25 records at 10 per page give 24/10+1 = 3. 0
            // records give -1/10+1 = 1, because C# division truncates toward zero. PageSize must
            // not be 0, or this division throws.
            totalPage = (totalRecord - 1) / pageSize + 1;
            this.lt = new Literal();
            lt.Text = "共[" + totalRecord + "]条记录 第[" + currentPageIndex + "/" + totalPage + "]页　";
            this.Controls.Add(lt);
            // On the first page the first and previous entries are still emitted, but disabled, or
            // as spans in HyperLink mode, so the bar keeps the same layout.
            if (currentPageIndex != 1)
            {
                LinkInfo(this.Controls, "首页", 1, true);
                LinkInfo(this.Controls, "上一页", currentPageIndex - 1, true);
            }
            else
            {
                LinkInfo(this.Controls, "首页", 1, false);
                LinkInfo(this.Controls, "上一页", currentPageIndex, false);
            }
            pg = totalPage - currentPageIndex;
            //当前页数到总页数，余下的页数少于中间数（pageNumber/2）“最后几页的求法”
            if (pg < pageNumber / 2)
            {
                start = currentPageIndex - pageNumber + 1;
                end = totalPage;
            }
            else
            {
                //求出当前显示的页数的左右页码
                start = currentPageIndex - pageNumber / 2;
                end = currentPageIndex + pageNumber / 2;
            }
            //　“当前页数减去中间数救护常见首页时的求法”
            if (start < 1)
            {
                start = 1;
                end = pageNumber;
            }
            // With fewer pages than pageNumber, this overrides both earlier cases, so only pages
            // 1..totalPage are listed.
            if (totalPage < pageNumber)
            {
                start = 1;
                end = totalPage;
            }
            //显示其他
            for (int i = start; i <= end; i++)
            {
                // The current page is still listed, but disabled, so it cannot be clicked.
                if (i == currentPageIndex)
                {
                    LinkInfo(this.Controls, "[" + i + "]", i, false);
                }
                else
                {
                    LinkInfo(this.Controls, "[" + i + "]", i, true);
                }
            }
            //以后还有几页 由于总页数-当前页=0所以为非状态
            if (currentPageIndex != totalPage)
            {
                LinkInfo(this.Controls, "下一页", currentPageIndex + 1, true);
                LinkInfo(this.Controls, "尾页", totalPage, true);
            }
            else
            {
                LinkInfo(this.Controls, "下一页", currentPageIndex, false);
                LinkInfo(this.Controls, "尾页", totalPage, false);
            }
            this.lt = new Literal();
            lt.Text = "跳转到 ";
            this.Controls.Add(lt);
            if (this.ButtonType == ButtonType.LinkButton)
            {
                // Each item's text is the one-based page number and its value is the zero-based
                // index, matching the LinkButton CommandArgument. AutoPostBack makes a selection
                // post back and raise SelectedChangePage.
                this.dl = new DropDownList();
                for (int k = 1; k <= totalPage; k++)
                {
                    li = new System.Web.UI.WebControls.ListItem(k.ToString(), (k - 1).ToString());
                    if (currentPageIndex == k)
                    {
                        li.Selected = true;
                    }

                    this.dl.Items.Add(li);
                }
                this.dl.SelectedIndexChanged += dl_SelectedIndexChanged;
                this.dl.AutoPostBack = true;
                this.Controls.Add(dl);
            }
            else
            {
                // Used by the non-LinkButton modes. initPage finds the select by id, or else the
                // first SELECT whose page attribute is 1. It adds one option per page, with
                // PagingTemplate's $Page$ replaced by the page number as the value. It then sets
                // the select's onchange to navigate to that value.
                string jsFun = @"
function initPage(pc,url,dl,currentPage,ddrTemplate)
{
	dl = document.getElementById(dl)
	if(dl == null)
	{
		var dls = document.getElementsByTagName(""SELECT"")
		for(var i = 0;i < dls.length;i++)
		{
			if(dls[i].getAttribute(""page"") == 1)
			{
				dl = dls[i];
				break;
			}
		}
		if(dl == null)
		{
			if(window.isDebug)alert(""分页下拉框加载错误！"");
			return;
		}
	}
	for(var i = 1;i <= pc;i++)
	{
		var op = document.createElement(""OPTION"");
		op.value = url.replace(""$Page$"",i);
		op.text = ""第"" + i + ""页"";
		op.text = ddrTemplate.replace(""$Index$"",i.toString());
		if(currentPage == i)
		{
			op.selected = true;
		}
		dl.options.add(op);
	}
	dl.selectedIndex = currentPage - 1;
	dl.onchange = function()
	{
		location = dl.options[dl.selectedIndex].value;
	}
}";
                // Registration is keyed by page type and name, so with several pagers on one page
                // each script block is emitted only once.
                this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "initPageFunction", "<script>" + jsFun + "</script>");
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The id is page_ plus ClientID, the same id passed to initPage below, so the
                // script finds this select.
                sb.Append("<select id='page_" + ClientID + "' onchange=\"if(window.goToNewPage){goToNewPage(this);}else{alert('goToNewPage no found');}\" tm='" + this.PagingTemplate + "'>");
                this.Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "paginasdwx", "<script>function goToNewPage(o){var tm = o.getAttribute(\"tm\");if(tm){tm = tm.replace(\"$Page$\",o.value);location = tm;}}</script>");
                // The inline call builds the options after the select is written.
                sb.Append("</select><script>initPage(" + this.TotalPage + ",\"" + this.PagingTemplate + "\",'page_" + ClientID + "'," + this.CurrentPageIndex + ",\"$Index$\")</script>");
                Literal selectLiteral = new Literal();
                selectLiteral.Text = sb.ToString();
                this.Controls.Add(selectLiteral);
            }
            base.CreateChildControls();
        }
        /// <summary>
        /// Discards the current children and rebuilds them from the current field values. Setting
        /// ChildControlsCreated stops EnsureChildControls from building them a second time. Call it
        /// after InitPage when the bar must show the new values in the same request.
        /// </summary>
        public void Getstr()
        {
            Controls.Clear();
            CreateChildControls();
            ChildControlsCreated = true;
        }
        /// <summary>
        /// Forwards a LinkButton's Command, carrying the zero-based page index, to ChangePageClick
        /// subscribers when there are any.
        /// </summary>
        void lb_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
        {
            if (ChangePage != null)
                ChangePage(sender, e);
        }

        /// <summary>
        /// Forwards the jump list's selection change to SelectedChangePage. The new zero-based
        /// index is the sender list's selected value.
        /// </summary>
        void dl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ChangeSelected != null)
                ChangeSelected(sender, e);
        }

        /// <summary>
        /// Adds one pager entry to the given collection. In LinkButton mode it adds a button with
        /// CommandArgument page-1, disabled when state is false, followed by a space literal. In
        /// HyperLink mode an enabled entry becomes an anchor to PagingTemplate with $Page$ set to
        /// page, and a disabled entry becomes a span with class Page_Current. Any other ButtonType
        /// adds nothing.
        /// </summary>
        public void LinkInfo(ControlCollection control, string linkText, int page, bool state)
        {
            if (buttonType == ButtonType.LinkButton)
            {
                this.lb = new System.Web.UI.WebControls.LinkButton();
                lb.Text = linkText;
                lb.Command += new System.Web.UI.WebControls.CommandEventHandler(lb_Command);
                lb.Click += new System.EventHandler(this.lb_Click);
                lb.CommandArgument = (page - 1).ToString();
                lb.EnableViewState = true;
                lb.Enabled = state;//为True时才能触发下面事件		
                lb.CausesValidation = false;
                control.Add(lb);
                this.lt = new Literal();
                this.lt.Text = " ";
                control.Add(lt);
            }
            else if (buttonType == ButtonType.HyperLink)
            {
                Literal lt = new Literal();
                System.Text.StringBuilder textBuilder = new System.Text.StringBuilder();
                if (PagingTemplate == null)
                {
                    throw new Exception("PagingTemplate 属性没有设置");
                }
                if (state)
                {
                    textBuilder.Append(" <a href='" + PagingTemplate.Replace("$Page$", page.ToString()) + "'>" + linkText + "</a> ");
                }
                else
                    textBuilder.Append(" <span class='Page_Current'>" + linkText + "</span> ");
                lt.Text = textBuilder.ToString();
                control.Add(lt);
            }
        }

        /// <summary>
        /// Forwards a LinkButton's Click to ChangePageClickA subscribers when there are any.
        /// </summary>
        void lb_Click(object sender, System.EventArgs e)
        {
            if (ChangePageLinkClick != null)
                ChangePageLinkClick(sender, e);
        }
        /// <summary>
        /// Scratch references that are overwritten for each control created, so they hold only the
        /// most recent instance. The event handlers work from sender rather than these fields.
        /// </summary>
        System.Web.UI.WebControls.LinkButton lb;
        System.Web.UI.WebControls.DropDownList dl;
        Literal lt;
        ListItem li;
    }
}
