/*
 * Builds a text-link pager for ASP.NET Web Forms list controls and binds the paged data. The
 * static Paging methods create a fixed sequence of controls: count and position labels, first and
 * previous anchors, a placeholder for numbered links, next and last anchors, and an optional page
 * dropdown. The two RepeaterDataBind overloads later fill that sequence by child index, so the
 * order built in Paging must stay in step with the indexes they use. One overload pages a DataView
 * itself with the page number taken from the query string, while the other takes its counts from a
 * PageDataSource it is handed. LinkInfo and PageNum serve DataGrid paging instead, adding "Page"
 * command buttons and keeping CurrentPageIndex within the page count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TalleLor.Components.Utility
{
    public class Pagination
    {
        /// <summary>
        /// Total pages, read through the PageCount getter, which also pulls currentpage back to 1
        /// when it lies past this value.
        /// </summary>
        private int pagecount = 0;
        /// <summary>
        /// One-based page number, as shown to the user and placed in links.
        /// </summary>
        private int currentpage = 1;
        private int pagesize = 10;
        private int recordcount = 0;
        /// <summary>
        /// Width of the numbered-link window: with 5, a middle page shows itself plus 5 / 2 = 2
        /// pages on each side.
        /// </summary>
        private int pagenumber = 5;
        /// <summary>
        /// These initializers read the current skin each time a Pagination is constructed, so each
        /// instance starts from the skin's pager style.
        /// </summary>
        private bool haveDropDownList = CYVORIASkin.Current.PageNumberStyle.HaveDropDownList;
        private bool haveGo = CYVORIASkin.Current.PageNumberStyle.HaveGo;

        public Pagination()
        {
        }
        /// <summary>
        /// Adds a LinkButton whose CommandName "Page" and numeric CommandArgument let the DataGrid
        /// raise its page event for that page, then a space literal so adjacent links do not run
        /// together.
        /// </summary>
        public void LinkInfo(DataGridItemEventArgs e, string linkName, int page, bool LType)
        {
            LinkButton linkBtn = new LinkButton();
            linkBtn.Text = linkName;			// 链接的名称	
            linkBtn.CausesValidation = false;	// 不触发页面校验
            linkBtn.CommandName = "Page";		// 链接所触发的命令＝“Page”
            linkBtn.CommandArgument = page.ToString();
            linkBtn.Enabled = LType;			// 设置按钮是否可用
            e.Item.Cells[0].Controls.Add(linkBtn);
            Literal jing = new Literal();
            jing.Text = " ";
            e.Item.Cells[0].Controls.Add(jing);
        }

        /// <summary>
        /// When state is false and the request is a postback, CurrentPageIndex is taken from the
        /// "ListPage" dropdown; in every case the index is then reset to 0 if it lies past the last
        /// page.
        /// </summary>
        public void PageNum(DataGrid dl, DataTable dt, bool state)
        {
            if (state == false)
            {
                int num = 0;
                // The dropdown is searched for under the last child of the grid's first control;
                // if it is not found, num stays 0 and the grid goes back to the first page.
                if (dl.Page.IsPostBack)
                {
                    // 找到DropdownList 控件
                    Control control = dl.Controls[0].Controls[dl.Controls[0].Controls.Count - 1].FindControl("ListPage");
                    if (control != null)
                    {
                        // The dropdown values are one-based, while CurrentPageIndex is zero-based.
                        num = Convert.ToInt32(((DropDownList)control).SelectedValue) - 1;
                    }
                    dl.CurrentPageIndex = num;
                }
            }
            // Integer ceiling of rows / PageSize: 25 rows at 10 per page give 24 / 10 + 1 = 3; 0
            // rows give -1 / 10 + 1 = 1, because C# division truncates toward zero.
            pagecount = (dt.DefaultView.Count - 1) / dl.PageSize + 1;
            if (dl.CurrentPageIndex >= pagecount)
            {
                dl.CurrentPageIndex = 0; //当跳转的页面数大于实际的总页数时重置
            }
        }

        public void BinderPage(Repeater repeater, DataView dv)
        {
        }
        
        // 重载涉及到分页的数据绑定
        // p 是存放 newBarnder 的位置
        // url 是实际的要导向的地址
        public void RepeaterDataBind(Control dataControl, DataView dv, Panel p, string url)
        {
            // dv is defaulted before the null-control check, so an empty view still yields counts
            // of zero if the code below runs.
            if (dv == null) dv = new DataView();
            if (dataControl == null) return;

            string pathRoot = "../../";

            // Links are built relative to two folders up; "$Page$" inside url is the slot that
            // each link fills with a page number.
            url = pathRoot + url;

            // Expects p's first child to be the placeholder from Paging, whose children are then
            // addressed by fixed index: 0 total, 1 position, 2 first, 4 previous, 6 number holder,
            // 7 next, 9 last.
            Control bindData = p.Controls[0];

            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dv;
            pds.AllowPaging = true;  // 设置允许分页
            pds.PageSize = pagesize; // 设置每页数据
            int currentPage;
            // A missing "page" parameter means page 1; the value is parsed with Convert.ToInt32,
            // which throws on non-numeric text.
            if (Utils.Context.Request.QueryString["page"] != null)
            {
                currentPage = Convert.ToInt32((Utils.Context.Request.QueryString["page"]));
            }
            else
            {
                currentPage = 1;
            }
            this.CurrentPage = currentPage;
            // A value of 0 or less leaves PagedDataSource on its default index, while the labels
            // still show the raw number.
            if (currentPage > 0) pds.CurrentPageIndex = currentPage - 1;
            
            ((Literal)bindData.Controls[0]).Text = " " + Utils.Language.Page_RecordCount.Replace("$RecordCount$", dv.Count.ToString()) + " ";
            ((Literal)bindData.Controls[1]).Text = " " + Utils.Language.Page_PageLocation.Replace("$CurrentPage$", currentPage.ToString())
                .Replace("$PageCount$", pds.PageCount.ToString()) + " ";
            // The dropdown is filled on the client: the initPage script receives the page count,
            // the url, the list's client id and the current page.
            if (HaveDropDownList)
            {
                Control ctl = bindData.FindControl("cyvoriaPageNumber");
                if (ctl != null)
                {
                    DropDownList ddl = (DropDownList)ctl;
                    ddl.Attributes["page"] = "1";
                    // The script body is looked up in the shared script table under
                    // JSFunction.InitPage.
                    string AddScript = Source.GetJsForHashTable()[JSFunction.InitPage].ToString();
                    if (dataControl != null)
                    {
                        // Registration under the fixed key "initPageFunction" means the function
                        // is emitted once per page even if several pagers bind.
                        dataControl.Page.ClientScript.RegisterClientScriptBlock(dataControl.Page.GetType(), "initPageFunction", "<script>" + AddScript + "</script>");
                        Literal initPage = new Literal();
                        // The url passed to the script has every "../" removed, including the
                        // prefix added above; double quotes in the prompt text are escaped so it
                        // stays a valid JavaScript string.
                        initPage.Text = "<script>initPage(" + pds.PageCount + ",\"" + url.Replace("../", "") + "\",\"" + ddl.ClientID + "\"," + currentPage + ",\"" + Utils.Language.Page_DropDownListText.Replace("\"", "\\\"") + "\")</script>";
                        bindData.Controls.Add(initPage);
                    }
                }
            }
            // Index 6 is the "hoder" placeholder that Paging places between previous and next.
            PlaceHolder ph = (PlaceHolder)bindData.Controls[6];

            int x = 1;
            int y = 1;
            // The window [x, y] of numbered links: with pagenumber 5 and 20 pages, page 1 gives
            // 1..5, page 10 gives 8..12, and the last page 20 gives 15..20.
            if (currentPage == 1)
            {
                x = 1;
                if (pagenumber > pds.PageCount) y = pds.PageCount;
                else y = pagenumber;
            }
            else if (currentPage == pds.PageCount)
            {
                // On the last page the window ends at it and reaches back a full pagenumber pages,
                // clamped at 1.
                y = currentPage;
                if (currentPage - pagenumber > 0) x = currentPage - pagenumber;
                else x = 1;
            }
            else
            {
                // Middle pages centre the window with pagenumber / 2 on each side and clamp at 1
                // and at the page count; page 2 gives 1..4.
                if (currentPage - pagenumber / 2 > 0) x = currentPage - pagenumber / 2;
                else x = 1;
                if (currentPage + pagenumber / 2 < pds.PageCount) y = currentPage + pagenumber / 2;
                else y = pds.PageCount;
            }
            // Each number gets an anchor followed by a space literal; the current page's anchor is
            // disabled and has no href, so it renders as plain text.
            for (int i = x; i <= y; i++)
            {
                HtmlAnchor newLH = new HtmlAnchor();
                ph.Controls.Add(newLH);
                newLH.InnerText = "[" + i.ToString() + "]";
                newLH.HRef = url.Replace("$Page$", i.ToString());
                if (i == currentPage)
                {
                    newLH.Disabled = true;
                    newLH.HRef = null;
                }

                Literal space = new Literal();
                ph.Controls.Add(space);
                space.Text = " ";
            }


            // The first and previous links share the IsFirstPage test; when disabled, no href is
            // set on them.
            if (pds.IsFirstPage)
            {
                ((HtmlAnchor)bindData.Controls[2]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[2]).HRef = url.Replace("$Page$", "1");
            }

            if (pds.IsFirstPage)
            {
                ((HtmlAnchor)bindData.Controls[4]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[4]).HRef = url.Replace("$Page$", (currentPage - 1).ToString());
            }

            // The next and last links use IsLastPage, which compares the zero-based index with
            // PageCount - 1.
            if (pds.IsLastPage)
            {
                ((HtmlAnchor)bindData.Controls[7]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[7]).HRef = url.Replace("$Page$", (currentPage + 1).ToString());
            }

            if (pds.IsLastPage)
            {
                ((HtmlAnchor)bindData.Controls[9]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[9]).HRef = url.Replace("$Page$", pds.PageCount.ToString());
            }

            // Only Repeater and DataList are bound; any other control type gets the pager but no
            // data.
            if (dataControl != null)
            {
                if (dataControl is Repeater)
                {
                    Repeater r = (Repeater)dataControl;
                    r.DataSource = pds;
                    r.DataBind();
                }
                else if (dataControl is DataList)
                {
                    DataList r = (DataList)dataControl;
                    r.DataSource = pds;
                    r.DataBind();
                }
            }
        }
        /// <summary>
        /// 重载涉及到分页的数据绑定
        /// </summary>
        /// <param name="dataControl"></param>
        /// <param name="pds"></param>
        /// <param name="p">存放 newBarnder 的位置</param>
        /// <param name="url">实际的要导向的地址</param>
        public void RepeaterDataBind(Control dataControl, PageDataSource pds, Panel p, string url)
        {
            // A null source becomes an empty DataTable so that the bind at the end has a source to
            // bind.
            if(pds.DataSource==null) pds.DataSource = new DataTable();

            // The counts are copied before the null-control return, so a caller can read
            // PageCount, RecordCount and the others even when nothing is rendered.
            this.PageCount = pds.PageCount;
            this.RecordCount = pds.RecordCount;
            this.PageSize = pds.PageSize;
            this.CurrentPage = pds.CurrentPage;
            
            // Unlike the DataView overload, no paging is computed here; record count, page count
            // and current page all come from pds.
            if (dataControl == null) return;

            string pathRoot = "../../";

            url = pathRoot + url;

            Control bindData = p.Controls[0];
            
            ((Literal)bindData.Controls[0]).Text = " " + Utils.Language.Page_RecordCount.Replace("$RecordCount$", pds.RecordCount.ToString()) + " ";
            ((Literal)bindData.Controls[1]).Text = " " + Utils.Language.Page_PageLocation.Replace("$CurrentPage$", pds.CurrentPage.ToString())
                .Replace("$PageCount$", pds.PageCount.ToString()) + " ";
            if (HaveDropDownList)
            {
                Control ctl = bindData.FindControl("cyvoriaPageNumber");
                if (ctl != null)
                {
                    DropDownList ddl = (DropDownList)ctl;
                    ddl.Attributes["page"] = "1";
                    string AddScript = Source.GetJsForHashTable()[JSFunction.InitPage].ToString();
                    if (dataControl != null)
                    {
                        dataControl.Page.ClientScript.RegisterClientScriptBlock(dataControl.Page.GetType(), "initPageFunction", "<script>" + AddScript + "</script>");
                        Literal initPage = new Literal();
                        // Reading PageCount here runs its getter, which resets CurrentPage to 1
                        // when it exceeds the page count, so the later comparisons may see a
                        // changed CurrentPage.
                        initPage.Text = "<script>initPage(" + PageCount.ToString() + ",\"" + url.Replace("../", "") + "\",\"" + ddl.ClientID + "\"," + CurrentPage + ",\"" + Utils.Language.Page_DropDownListText.Replace("\"", "\\\"") + "\")</script>";
                        bindData.Controls.Add(initPage);
                    }
                }
            }

            PlaceHolder ph = (PlaceHolder)bindData.Controls[6];

            int x = 1;
            int y = 1;
            // Same window rule as the DataView overload, but driven by the copied properties
            // rather than PagedDataSource.
            if (CurrentPage == 1)
            {
                x = 1;
                if (pagenumber > this.PageCount) y = this.PageCount;
                else y = pagenumber;
            }
            else if (CurrentPage == PageCount)
            {
                y = CurrentPage;
                if (CurrentPage - pagenumber > 0) x = CurrentPage - pagenumber;
                else x = 1;
            }
            else
            {
                if (CurrentPage - pagenumber / 2 > 0) x = CurrentPage - pagenumber / 2;
                else x = 1;
                if (CurrentPage + pagenumber / 2 < PageCount) y = CurrentPage + pagenumber / 2;
                else y = PageCount;
            }
            for (int i = x; i <= y; i++)
            {
                HtmlAnchor newLH = new HtmlAnchor();
                ph.Controls.Add(newLH);
                newLH.InnerText = "[" + i.ToString() + "]";
                newLH.HRef = url.Replace("$Page$", i.ToString());
                if (i == CurrentPage)
                {
                    newLH.Disabled = true;
                    newLH.HRef = null;
                }

                Literal space = new Literal();
                ph.Controls.Add(space);
                space.Text = " ";
            }


            // First and previous are disabled by comparing CurrentPage with 1, since no
            // PagedDataSource flags exist in this overload.
            if (CurrentPage == 1)
            {
                ((HtmlAnchor)bindData.Controls[2]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[2]).HRef = url.Replace("$Page$", "1");
            }

            if (CurrentPage == 1)
            {
                ((HtmlAnchor)bindData.Controls[4]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[4]).HRef = url.Replace("$Page$", (CurrentPage - 1).ToString());
            }

            // Next and last are disabled when CurrentPage equals PageCount; with 0 pages and page
            // 1 neither test matches, so both get hrefs.
            if (CurrentPage == PageCount)
            {
                ((HtmlAnchor)bindData.Controls[7]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[7]).HRef = url.Replace("$Page$", (CurrentPage + 1).ToString());
            }

            if (CurrentPage == PageCount)
            {
                ((HtmlAnchor)bindData.Controls[9]).Disabled = true;
            }
            else
            {
                ((HtmlAnchor)bindData.Controls[9]).HRef = url.Replace("$Page$", PageCount.ToString());
            }

            if (dataControl != null)
            {
                if (dataControl is Repeater)
                {
                    Repeater r = (Repeater)dataControl;
                    // The whole DataSource object of pds is bound as given; no slice is taken
                    // here, so pds must already hold only the current page's rows.
                    r.DataSource = pds.DataSource;
                    r.DataBind();
                }
                else if (dataControl is DataList)
                {
                    DataList r = (DataList)dataControl;
                    r.DataSource = pds.DataSource;
                    r.DataBind();
                }
            }
        }
        
        /// <summary>
        /// Uses the current skin's dropdown setting and no Go button.
        /// </summary>
        public static PlaceHolder Paging()
        {
            return Paging(CYVORIASkin.Current.PageNumberStyle.HaveDropDownList);
        }
        /// <summary>
        /// 生成分页标识
        /// </summary>
        /// <param name="haveDropDownList">是否含有列表</param>
        /// <returns>PlaceHolder</returns>
        public static PlaceHolder Paging(bool haveDropDownList)
        {
            return Paging(haveDropDownList, false);
        }
        /// <summary>
        /// 生成分页标识
        /// </summary>
        /// <param name="haveDropDownList">是否含有列表</param>
        /// <param name="haveGo">是否有 Go 按钮</param>
        /// <returns>PlaceHolder</returns>
        public static PlaceHolder Paging(bool haveDropDownList, bool haveGo)
        {
            // The add order below fixes the child indexes that RepeaterDataBind reads, so
            // inserting or moving a control shifts every index after it.
            PlaceHolder ph = new PlaceHolder();
            ph.ID = "IndexPaging";
            ph.Controls.Clear();
            Literal space;

            Literal total = new Literal();
            ph.Controls.Add(total);
            total.ID = "Total";

            Literal currentPage = new Literal();
            ph.Controls.Add(currentPage);
            currentPage.ID = "Current";

            HtmlAnchor first = new HtmlAnchor();
            ph.Controls.Add(first);
            first.InnerText = Utils.Language.Page_FirstPage;

            space = new Literal();
            ph.Controls.Add(space);
            space.Text = " ";

            HtmlAnchor pre = new HtmlAnchor();
            ph.Controls.Add(pre);
            pre.InnerText = Utils.Language.Page_PrePage;

            space = new Literal();
            ph.Controls.Add(space);
            space.Text = " ";

            // Empty holder at index 6; RepeaterDataBind fills it with the numbered page links.
            PlaceHolder us = new PlaceHolder();
            ph.Controls.Add(us);
            us.ID = "hoder";

            HtmlAnchor next = new HtmlAnchor();
            ph.Controls.Add(next);
            next.InnerText = Utils.Language.Page_NextPage;

            space = new Literal();
            ph.Controls.Add(space);
            space.Text = " ";

            HtmlAnchor last = new HtmlAnchor();
            ph.Controls.Add(last);
            last.InnerText = Utils.Language.Page_LastPage;

            // The label and dropdown come last, so they do not disturb indexes 0 to 9; the ID
            // "cyvoriaPageNumber" is the one RepeaterDataBind looks up.
            if (haveDropDownList == true)
            {
                space = new Literal();
                ph.Controls.Add(space);
                space.Text = " " + Utils.Language.Page_GoToPage + " ";

                DropDownList downList = new DropDownList();
                ph.Controls.Add(downList);
                downList.ID = "cyvoriaPageNumber";
            }
            return ph;
        }

        /// <summary>
		/// 总页数
		/// </summary>
		public int PageCount
		{
			get
			{
                // The getter has a side effect: any read clamps a current page beyond the total
                // back to 1.
                if (currentpage > pagecount)
                {
                    currentpage = 1;
                }
				return pagecount;
			}
			set
			{
				pagecount = value;
			}
		}
        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return currentpage;
            }
            set
            {
                currentpage = value;
            }
        }
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
		{
			get
			{
				return pagesize;
			}

			set
			{
				pagesize = value;
			}
		}
        /// <summary>
        /// 记录数
        /// </summary>
        public int RecordCount
        {
            get
            {
                return recordcount;
            }

            set
            {
                recordcount = value;
            }
        }
        /// <summary>
        /// 页码数
        /// </summary>
        public int PageNumber
        {
            get
            {
                return pagenumber;
            }
            set
            {
                pagenumber = value;
            }
        }
        /// <summary>
        /// 是否包含列表
        /// </summary>
        public bool HaveDropDownList
        {
            get
            {
                return haveDropDownList;
            }
            set
            {
                haveDropDownList = value;
            }
        }
        /// <summary>
        /// 是否有 Go 按钮
        /// </summary>
        public bool HaveGo
        {
            get
            {
                return haveGo;
            }
            set
            {
                haveGo = value;
            }
        }
    }
}
