/*
 * Pages rows from a DataTable, DataView, Array or SqlDataReader and renders HTML page navigation
 * for the current page. Each constructor fills pageCount, currentPage, recordCount, startItem and
 * endItem; GetData, GetDataByDataView and GetDataForArr then copy items from startItem up to
 * endItem, and the link and footer methods build URLs from those same fields. Most link methods
 * put the page number where "$CPage$" appears in a template; GetFirstPageHref, GetPrePageHref,
 * GetNextpageHref and GetLastPageHref append it instead. The two-argument DataTable constructor
 * and the CurrentPage setter count pages from 0, while the other constructors count from 1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace TalleLor.Components.Utility
{
    /// <summary>
    /// 分页，1，分2个类。简单分页和自定义分页。
    /// 简单分页的适合数据量少的。
    /// 自定义分页的类都带有大数据量。
    /// </summary>
    public class Pagin
    {

        #region “普通”分页
        private int pageCount;										//总页数
        private int currentPage;										//当前页
        private int startItem;										//每一页开始的行
        /// <summary>
        /// Rows per page; stays at 20 only with the parameterless constructor, since every other
        /// constructor overwrites it.
        /// </summary>
        private int pageSize = 20;											//每页的记录数
        private int recordCount;										//总记录数
        /// <summary>
        /// Used only by the SqlDataReader constructor to count rows placed on the page being
        /// filled.
        /// </summary>
        private int currentRecord = 0;									//自定义分页用，代表当前加入到记录视图有的记录数
        private int prePage;											//前一页
        private int endItem;											//每页结束的行
        /// <summary>
        /// Set true when the source is null, or when an array source is empty.
        /// </summary>
        private bool noDate = false;
        private DataTable dataTable;
        private DataView dataView;
        /// <summary>
        /// Width of the numbered-link window that GetFooter renders; changed through PageNumber.
        /// </summary>
        private int pageNumber = 3;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pagin()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="_dataTable">数据表(DataTable)</param>
        /// <param name="_pageSize">每页行数</param>
        public Pagin(DataTable _dataTable, int _pageSize)
        {
            if (_dataTable == null)
            {
                // A null table leaves currentPage at 0 and dataTable null, so GetData(false)
                // returns an empty table.
                setNull();
            }
            else
            {
                dataTable = _dataTable;
                pageSize = _pageSize;
                InitPageCount(dataTable.Rows.Count, pageSize);
                // currentPage is still 0 here, so the first page is selected zero-based: with
                // pageSize 20, startItem is 0 and endItem is 20.
                startItem = pageSize * currentPage;
                endItem = startItem + pageSize;
            }
        }

        /// <summary>
        /// 计算一共有多少页面
        /// </summary>
        /// <param name="count">一共有多少条记录</param>
        /// <param name="pSize">每页面几个记录</param>
        private void InitPageCount(int count, int pSize)
        {
            // Integer ceiling division: 45 rows at 20 per page gives 44 / 20 + 1 = 3. For 0 rows,
            // -1 / 20 truncates to 0, so the result is 1. pSize must be non-zero.
            pageCount = (count - 1) / pSize + 1;
        }

        /// <summary>
        /// 构造函数，自定义分页
        /// </summary>
        /// <param name="_dataTable">数据表(DataTable)</param>
        /// <param name="_pageSize">每页行数</param>
        /// <param name="_currentPage">当前第几页</param>
        public Pagin(DataTable _dataTable, int _pageSize, int _currentPage)
        {
            dataTable = _dataTable;
            pageSize = _pageSize;
            // A null table leaves pageCount, currentPage and both item bounds at 0.
            if (dataTable == null)
            {
                recordCount = 0;

            }
            else
                recordCount = _dataTable.Rows.Count;

            if (dataTable == null)
            {
                noDate = true;
            }
            else
            {
                InitPageCount(dataTable.Rows.Count, pageSize);

                // Clamps the requested page: with 3 pages, a request for 5 becomes 3, and a
                // request for 0 or less becomes 1.
                if (_currentPage > pageCount) currentPage = pageCount;
                else
                {
                    if (_currentPage < 1)
                        if (pageCount == 0)
                            currentPage = 0;
                        else
                            currentPage = 1;
                    else
                        currentPage = _currentPage;
                }
                // Must run after currentPage is clamped, because the item bounds are derived from
                // it.
                InitPageOther();
            }
        }

        /// <summary>
        /// Same as the DataTable version but counts DataView.Count, so the view's filter and sort
        /// decide the rows. Read the page through GetDataByDataView.
        /// </summary>
        public Pagin(DataView _dataView, int _pageSize, int _currentPage)
        {
            dataView = _dataView;
            pageSize = _pageSize;
            if (_dataView == null)
            {
                recordCount = 0;

            }
            else
                recordCount = _dataView.Count;

            if (dataView == null)
            {
                noDate = true;
            }
            else
            {
                InitPageCount(_dataView.Count, pageSize);

                if (_currentPage > pageCount) currentPage = pageCount;
                else
                {
                    if (_currentPage < 1)
                        if (pageCount == 0)
                            currentPage = 0;
                        else
                            currentPage = 1;
                    else
                        currentPage = _currentPage;
                }
                InitPageOther();
            }
        }

        /// <summary>
        /// Turns the one-based currentPage into row bounds. With pageSize 20, page 3 and 45
        /// records: startItem 40, endItem 60 clipped to 45, prePage 2. Page 0 would give -20, which
        /// is clamped to 0.
        /// </summary>
        private void InitPageOther()
        {
            startItem = pageSize * (currentPage - 1);
            if (startItem < 0) startItem = 0;
            prePage = currentPage - 1;
            // Only values passed straight in, as by the bool constructor, can arrive with no pages
            // but some records; that case is treated as a single page.
            if (pageCount == 0 && recordCount != 0)
            {
                pageCount = 1;
                currentPage = 1;
            }
            endItem = startItem + pageSize;
            if (endItem > recordCount) endItem = recordCount;

        }

        /// <summary>
        /// 构造函数，自定义分页
        /// </summary>
        /// <param name="arr">数组</param>
        /// <param name="_pageSize">每页行数</param>
        /// <param name="_currentPage">当前第几页</param>
        public Pagin(Array arr, int _pageSize, int _currentPage)
        {
            // Page count comes from Math.Ceiling rather than InitPageCount: 45 items at 20 per
            // page is 2.25, rounded up to 3.
            Arr = arr;
            pageSize = _pageSize;
            if (arr == null)
            {
                pageCount = 0;
                startItem = 0;
                recordCount = 0;
            }
            else
            {
                recordCount = arr.Length;
                // An empty array gives noDate true with every bound at 0, so GetDataForArr returns
                // an empty array.
                if (Arr.Length == 0) { noDate = true; }
                else
                {
                    pageCount = (int)System.Math.Ceiling(Convert.ToDouble(Arr.Length) / (double)pageSize);
                    if (Arr.Length == pageSize) pageCount = 1;
                    if (_currentPage > pageCount) currentPage = pageCount;
                    else
                    {
                        if (_currentPage < 1)
                            if (pageCount == 0)
                                currentPage = 0;
                            else
                                currentPage = 1;
                        else
                            currentPage = _currentPage;
                    }
                    startItem = pageSize * (currentPage - 1);
                    if (startItem < 0) startItem = 0;
                    prePage = currentPage - 1;
                    if (pageCount == 0 && recordCount != 0)
                    {
                        pageCount = 1;
                        currentPage = 1;
                    }
                    endItem = startItem + pageSize;
                    // Clips the last page: with 45 items at 20 per page, page 3 spans indexes 40
                    // to 45.
                    if (endItem > arr.Length) endItem = arr.Length;
                }
            }
        }

        /// <summary>
        /// Takes totals already computed elsewhere. tr is not read, and currentPage is used without
        /// clamping before InitPageOther derives the row bounds.
        /// </summary>
        public Pagin(bool tr, int _pageCount, int _currentPage, int _recordCount, int _pageSize)
        {
            pageCount = _pageCount;
            currentPage = _currentPage;
            recordCount = _recordCount;
            pageSize = _pageSize;
            InitPageOther();
        }

        /// <summary>
        /// currentPage is used without clamping. endItem is not clipped to the record count.
        /// </summary>
        public Pagin(SqlDataReader reader, int pageSize, int currentPage)
        {
            this.reader = reader;
            this.pageSize = pageSize;
            this.currentPage = currentPage;
            startItem = PageSize * (CurrentPage - 1);
            endItem = startItem + PageSize;
            prePage = this.currentPage - 1;

            DataTable pageTable = new DataTable();

            for (int i = 0; i < this.reader.FieldCount; i++)
            {
                pageTable.Columns.Add(new DataColumn(reader.GetName(i), reader.GetFieldType(i)));
            }

            // Every row is read to count them all, but only the rows of the requested page are
            // copied into pageTable.
            while (reader.Read())
            {
                // During the loop pageCount counts completed pages. With pageSize 2 and
                // currentPage 2, the third row raises it to 1, so rows 3 and 4 satisfy currentPage
                // == pageCount + 1 and are copied, and row 5 raises it to 2 and is skipped.
                if (currentRecord > PageSize - 1)
                {
                    pageCount++;
                    currentRecord = 0;
                }
                recordCount++;
                currentRecord++;
                if (this.currentPage == pageCount + 1)
                {
                    DataRow newRow = pageTable.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        newRow[i] = reader.GetValue(i);
                    }
                    pageTable.Rows.Add(newRow);
                }
            }
            // The reader is closed here, so the caller cannot read from it afterwards.
            reader.Close();

            // Replaces the running count with the full total: 5 records at 2 per page gives 4 / 2
            // + 1 = 3.
            pageCount = (recordCount - 1) / this.pageSize + 1;

            // dataTable holds only the current page's rows, so read it with GetData(true);
            // GetData(false) would apply startItem to this short table.
            dataTable = pageTable;
        }

        /// <summary>
        /// Reads totals from the reader's current row, so the reader must already be positioned on
        /// a row that has these four columns.
        /// </summary>
        private void InitData(SqlDataReader reader)
        {
            pageCount = Convert.ToInt32(reader["PageCount"]);
            currentPage = Convert.ToInt32(reader["CurrentPage"]);
            recordCount = Convert.ToInt32(reader["recordCount"]);
            pageSize = Convert.ToInt32(reader["pageSize"]);

            InitPageOther();
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get
            {
                return pageCount;
            }
        }

        /// <summary>
        /// 当前第几页
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                // Only has an effect when a DataTable source exists. It clamps with floor
                // division: 45 rows at 20 per page caps the page at 2, counted from 0.
                if (dataTable != null)
                {
                    if (value > dataTable.Rows.Count / pageSize)
                    {
                        currentPage = dataTable.Rows.Count / pageSize;
                    }
                    else
                        currentPage = value;
                    // The bounds use value rather than the clamped page. GetData's check against
                    // Rows.Count keeps any start past the table from reading rows.
                    startItem = pageSize * value;
                    endItem = startItem + pageSize;
                }
            }
        }

        /// <summary>
        /// 当前页开始记录的下标
        /// </summary>
        public int StartItem
        {
            get
            {
                return startItem;
            }
        }

        /// <summary>
        /// 当前业结束记录的下标
        /// </summary>
        public int EndItem
        {
            get
            {
                return endItem;
            }
            set
            {
                endItem = value;
            }
        }


        /// <summary>
        /// 下一页
        /// </summary>
        public int NextPage
        {
            get
            {
                // On the last page this returns pageCount itself, not a page past the end.
                if (currentPage < pageCount)
                {
                    return currentPage + 1;
                }
                else
                {
                    return pageCount;
                }
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        public int PrePage
        {
            get
            {
                // This is 0 on page 1, so the link methods check currentPage > 1 before using it.
                return prePage;
            }
        }

        /// <summary>
        /// 记录总数
        /// </summary>
        public int RecordCount
        {
            get
            {
                return recordCount;
            }
            set
            {
                recordCount = value;
            }
        }

        /// <summary>
        /// 每页的记录
        /// </summary>
        public int PageSize
        {
            get
            {
                return pageSize;
            }
        }


        /// <summary>
        /// 是否是空记录
        /// </summary>
        public bool NoDate
        {
            get { return noDate; }
        }


        /// <summary>
        /// 是空
        /// </summary>
        private void setNull()
        {
            pageCount = 0;
            startItem = 0;
            noDate = true;
        }

        /// <summary>
        /// 得到当前页的数据
        /// </summary>
        /// <param name="isDataReader">是否直接返回读取器生成的数据表</param>
        /// <returns>当前应该显示的数据表</returns>
        public DataTable GetData(Boolean isDataReader)
        {

            // true returns the stored table itself without copying it. false builds a new table
            // that holds only rows startItem to endItem.
            if (isDataReader)
            {
                return dataTable;
            }
            else
            {
                DataTable dt = new DataTable();
                // With no source table, returns an empty table that has no columns.
                if (dataTable == null) { return new DataTable(); }
                for (int col = 0; col < dataTable.Columns.Count; col++)
                {
                    // Each column is recreated from its Caption and DataType.
                    dt.Columns.Add(new DataColumn(dataTable.Columns[col].Caption, dataTable.Columns[col].DataType));
                }


                // Both bounds are checked, so an endItem past the last row yields a short page.
                for (int i = StartItem; i < EndItem && i < dataTable.Rows.Count; i++)
                {
                    DataRow newRow = dt.NewRow();
                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        newRow[j] = dataTable.Rows[i].ItemArray[j];
                    }
                    dt.Rows.Add(newRow);
                }
                return dt;
            }
        }

        public DataTable GetData()
        {
            return GetData(false);
        }

        /// <summary>
        /// 根据DATAVIEW 得到一个DATATALBE
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataByDataView()
        {
            DataTable dt = new DataTable();
            // With no view, returns an empty table that has no columns.
            if (dataView == null) { return new DataTable(); }
            for (int col = 0; col < dataView.Table.Columns.Count; col++)
            {
                dt.Columns.Add(new DataColumn(dataView.Table.Columns[col].Caption, dataView.Table.Columns[col].DataType));
            }

            // The index is a position in the view, so rows come out in the view's sort order.
            for (int i = startItem; i < endItem && i < dataView.Count; i++)
            {
                DataRowView drv = dataView[i];
                DataRow newrow = dt.NewRow();
                for (int col = 0; col < dataView.Table.Columns.Count; col++)
                {
                    newrow[col] = drv[col];
                }
                dt.Rows.Add(newrow);
            }

            return dt;
        }

        /// <summary>
        /// 从数组对象取得一页的数据
        /// </summary>
        /// <returns></returns>
        public object[] GetDataForArr()
        {
            // Allocates endItem - startItem slots: the third page of 45 items at 20 per page holds
            // 5.
            object[] obj = new object[endItem - startItem];
            Array.Copy(Arr, startItem, obj, 0, obj.Length);
            return obj;
        }

        /// <summary>
        /// 数字链接
        /// </summary>
        /// <param name="href">url,页码位置用$CPage$</param>
        /// <param name="i">第i页</param>
        /// <returns>超链接表达式</returns>
        public string GetNumberHref(string href, int i)
        {
            return GetNumberHref(href, i, "");
        }

        /// <summary>
        /// Example: href "list.aspx?p=$CPage$" with i 4 gives &lt;a
        /// href="list.aspx?p=4"&gt;[4]&lt;/a&gt;. With target "_parent", the link instead sets
        /// parent.location in its onclick and uses "#1" as the href.
        /// </summary>
        public string GetNumberHref(string href, int i, string target)
        {
            if (target == "_parent")
                return "<a href='#1' onclick=\"parent.location='" + href.Replace("$CPage$", i.ToString()) + "'\">[" + i + "]</a>";
            else
                return "<a href=\"" + href.Replace("$CPage$", i.ToString()) + "\">[" + i + "]</a>";
        }


        /// <summary>
        /// 首页的超链接表达式
        /// </summary>
        /// <param name="href">url</param>
        /// <returns>
        /// 如果当前页是第一页，那么传递回来的超链接表达式就为空字符串。
        /// 如果当前页不是第一页，那么传递回来的就是超链接表达式。
        /// </returns>
        public string GetFirstPageHref(string href)
        {
            // Appends the page number to the end of href rather than replacing "$CPage$":
            // "list.aspx?p=" becomes "list.aspx?p=1".
            if (currentPage > 1)
            {
                return href + "1";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 首页的超链接表达式,能够输出静态化的东西,让静态化更加强大
        /// </summary>
        /// <param name="href"></param>
        /// <returns></returns>
        public string GetFirstPageHrefForStatic(string href)
        {
            return GetFirstPageHrefForStatic(href, "");
        }
        public string GetFirstPageHrefForStatic(string href, string target)
        {
            if (currentPage > 1)
            {
                if (target == "_parent")
                    return "<a href='#1' onclick=\"parent.location='" + href.Replace("$CPage$", "1") + "'\">首页</a>";
                else
                    return " <a href=\"" + href.Replace("$CPage$", "1") + "\">首页</a> ";
            }
            else
            {
                // On the first page this renders grey text instead of a link.
                return " <font color=\"#AAAAA\">首页</font> ";
            }
        }

        /// <summary>
        /// 上一页的超链接表达式
        /// </summary>
        /// <param name="href">url</param>
        /// <returns>同上</returns>
        public string GetPrePageHref(string href)
        {
            if (currentPage > 1)
            {
                // Example: on page 3, "list.aspx?p=" becomes "list.aspx?p=2".
                return href + prePage;
            }
            else
            {
                return "";
            }
        }
        public string GetPrePageHrefForStatic(string href)
        {
            return GetPrePageHrefForStatic(href, "");
        }
        /// <summary>
        /// 上一页的超链接表达式,能够输出静态化的东西,让静态化更加强大
        /// </summary>
        /// <param name="href">url</param>
        /// <returns>同上</returns>
        public string GetPrePageHrefForStatic(string href, string target)
        {
            if (currentPage > 1)
            {
                if (target == "_parent")
                    return "<a href='#1' onclick=\"parent.location='" + href.Replace("$CPage$", prePage.ToString()) + "'\">上一页</a>";
                else
                    return " <a href=\"" + href.Replace("$CPage$", prePage.ToString()) + "\">上一页</a> ";
            }
            else
            {
                return " <font color=\"#AAAAA\">上一页</font> ";
            }
        }

        /// <summary>
        /// 下一页的超链接
        /// </summary>
        /// <param name="href">url</param>
        /// <returns>同上</returns>
        public string GetNextpageHref(string href)
        {
            // The next page is taken from NextPage.
            if (currentPage < pageCount)
            {
                return href + NextPage;
            }
            else
            {
                return "";
            }
        }
        public string GetNextpageHrefForStatic(string href)
        {
            return GetNextpageHrefForStatic(href, "");
        }
        /// <summary>
        /// 下一页的超链接,能够输出静态化的东西,让静态化更加强大
        /// </summary>
        /// <param name="href">url</param>
        /// <returns>同上</returns>
        public string GetNextpageHrefForStatic(string href, string target)
        {
            if (currentPage < pageCount)
            {
                if (target == "_parent")
                    return "<a href='#1' onclick=\"parent.location='" + href.Replace("$CPage$", NextPage.ToString()) + "'\">下一页</a>";
                else
                    return " <a href=\"" + href.Replace("$CPage$", NextPage.ToString()) + "\">下一页</a> ";
            }
            else
            {
                return " <font color=\"#AAAAA\">下一页</font> ";
            }
        }

        /// <summary>
        /// 最后一页
        /// </summary>
        /// <param name="href">url</param>
        /// <returns>最后一页的超链接表达式</returns>
        public string GetLastPageHref(string href)
        {
            // Returns an empty string when the current page is the last page or beyond.
            if (CurrentPage < pageCount)
            {
                return href + pageCount;
            }
            else
            {
                return "";
            }
        }
        public string GetLastPageHrefForStatic(string href)
        {
            return GetLastPageHrefForStatic(href, "");
        }
        /// <summary>
        /// 最后一页,能够输出静态化的东西,让静态化更加强大
        /// </summary>
        /// <param name="href">url</param>
        /// <returns>最后一页的超链接表达式</returns>
        public string GetLastPageHrefForStatic(string href, string target)
        {
            if (CurrentPage < pageCount)
            {
                if (target == "_parent")
                    return "<a href='#1' onclick=\"parent.location='" + href.Replace("$CPage$", pageCount.ToString()) + "'\">尾页</a>";
                else
                    return " <a href=\"" + href.Replace("$CPage$", pageCount.ToString()) + "\">尾页</a> ";
            }
            else
            {
                return " <font color=\"#AAAAA\">尾页</font> ";
            }
        }

        /// <summary>
        /// 构造底部
        /// </summary>
        /// <param name="a">链接模板,页码位置用$CPage$</param>
        /// <param name="split">分割</param>
        /// <param name="GoTo">是否显示GOTO页面的框框</param>
        /// <param name="haveRecordCount">是否显示总数据量和分了多少页</param>
        /// <returns></returns>
        public string GetFooter(string a, string split, bool GoTo, bool haveRecordCount)
        {
            return GetFooter(a, split, GoTo, haveRecordCount, "");
        }

        /// <summary>
        /// 构造底部
        /// </summary>
        /// <param name="a">链接模板,页码位置用$CPage$</param>
        /// <param name="split">分割</param>
        /// <param name="GoTo">是否显示GOTO页面的框框</param>
        /// <param name="haveRecordCount">是否显示总数据量和分了多少页</param>
        /// <param name="target"></param>
        /// <returns></returns>
        public string GetFooter(string a, string split, bool GoTo, bool haveRecordCount, string target)
        {
            // Renders the record summary, then the first and previous links, then the numbered
            // window, then the next and last links, all separated by spaces.
            StringBuilder returnString = new StringBuilder(50);
            if (haveRecordCount)
            {
                returnString.Append("共［" + RecordCount + "］条记录 ");
                returnString.Append("第［" + CurrentPage + "/" + PageCount + "］页 每页［" + PageSize + "］条");
            }
            int aa, bb, cc = 0;
            aa = PageCount - CurrentPage;
            // Places a window of pageNumber links. With pageNumber 3 and 10 pages: page 5 shows 4
            // to 6, and page 10 shows 8 to 10 because fewer than one page follows it.
            if (aa < pageNumber / 2)
            {
                bb = PageCount - pageNumber + 1;
                cc = PageCount;
            }
            else
            {
                bb = CurrentPage - pageNumber / 2;
                cc = CurrentPage + pageNumber / 2;
            }
            // Near the start the window is pinned to 1..pageNumber, so page 1 shows 1 to 3.
            if (bb < 1)
            {
                bb = 1;
                cc = pageNumber;
            }
            // When there are fewer pages than the window width, every page is shown: with 2 pages,
            // 1 to 2.
            if (PageCount < pageNumber)
            {
                bb = 1;
                cc = PageCount;
            }
            returnString.Append(GetFirstPageHrefForStatic(a, target) + " ");
            returnString.Append(GetPrePageHrefForStatic(a, target) + " ");
            for (int i = bb; i <= cc; i++)
            {
                returnString.Append(GetNumberHref(a, i, target) + " ");
            }

            returnString.Append(GetNextpageHrefForStatic(a, target) + " ");
            returnString.Append(GetLastPageHrefForStatic(a, target) + " ");
            if (GoTo == true)
            {
                // Each option's value is the full URL for its page, and choosing an option
                // navigates there. The select also carries the template, currentPage and pageCount
                // as attributes.
                returnString.Append("<select template='" + a + "' id='pageFooter' currentPage=\"" + CurrentPage + "\" pageCount=\"" + PageCount + "\" name=select onchange=\"var jmpURL=this.options[this.selectedIndex].value ; if(jmpURL!='') {window.location=jmpURL;} else {this.selectedIndex=0 ;}\" ><option >跳转到</option>");
                for (int i = 0; i < pageCount; i++)
                {
                    if (i + 1 == currentPage)
                    {
                        returnString.Append("<option selected value=\"" + a.Replace("$CPage$", (i + 1).ToString()) + "\" >第" + (i + 1).ToString() + "页</option>");
                    }
                    else
                    {
                        returnString.Append("<option value=\"" + a.Replace("$CPage$", (i + 1).ToString()) + "\" >第" + (i + 1).ToString() + "页</option>");
                    }
                }
                // The select is followed by a script that calls initPage().
                returnString.Append("</select><script>initPage()</script>");
            }
            return returnString.ToString();
        }
        public string GetFooter(string a, string split, bool GoTo)
        {
            // Defaults the summary to shown.
            return GetFooter(a, split, GoTo, true);
        }
        public string GetFooter(string a, string split, bool GoTo, string target)
        {
            return GetFooter(a, split, GoTo, true, target);
        }
        public string GetFooter(string a, string split)
        {
            // Defaults to no jump select.
            return GetFooter(a, split, false);
        }
        public string GetFooter(string a, string split, string target)
        {
            return GetFooter(a, split, false, target);
        }
        public int PageNumber
        {
            // Write-only; set it before calling GetFooter for it to affect the window.
            set { pageNumber = value; }
        }
        #endregion



        #region 释放

        public void Dispose()
        {
            // Disposes dataTable even when it is the caller's own table, as it is in the DataTable
            // constructors.
            if (dataTable != null)
                dataTable.Dispose();
            reader = null;
            Arr = null;
        }
        #endregion

        #region 自定义分页方法

        /// <summary>
        /// Assigned only by the SqlDataReader constructor; Dispose clears it.
        /// </summary>
        private System.Data.SqlClient.SqlDataReader reader;

        public string NumberOfDescription
        {
            get
            {
                // Joins the parts with &nbsp;, so the text is meant for HTML output.
                return "共" + this.RecordCount + "条记录" + "&nbsp;每页" + this.PageSize + "条记录" + "&nbsp;共" + this.PageCount + "页";
            }
        }
        #endregion

        #region Arr
        /// <summary>
        /// Set only by the array constructor and read by GetDataForArr.
        /// </summary>
        private Array Arr;
        #endregion
    }
}
