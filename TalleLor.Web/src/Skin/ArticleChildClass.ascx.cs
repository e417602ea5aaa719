/*
 * Shows the child classes of the class given by ParentID as a Repeater of title and RSS links,
 * optionally laid out as a table with ListCount cells per row. On the first request LoadData
 * fetches the rows, stores their count and binds the repeater. ItemDataBound then runs once per
 * row, counting rows in currentRecord. Together with recordCount, that count decides where a table
 * row closes and how many empty cells pad the last row. Setting IsDiv skips all table markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.Adapters;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TalleLor.Components;
namespace TalleLor.Web.Skin {
    /// <summary>
    /// 配合ArticleChildClass.ascx使用表示才子文章专题
    /// </summary>
    public class ArticleChildClass : TalleLor.Components.WebBase.CalveLiaControl {
        /// <summary>
        /// 每行显示个数
        /// </summary>
        public int ListCount {
            get {
                return listCount;
            }
            set {
                listCount = value;
                // Values below 1 become 1, which keeps the modulo in ArticleDataList_ItemDataBound
                // from dividing by zero.
                if (listCount < 1) {
                    listCount = 1;
                }
            }
        }

        /// <summary>
        /// 标题长度
        /// </summary>
        public int TitleLength {
            get {
                return titleLength;
            }
            set {
                titleLength = value;
            }
        }

        /// <summary>
        /// 是否在新窗口打开
        /// </summary>
        public bool IsBlank {
            get {
                return isBlank;
            }
            set {
                isBlank = value;
            }
        }

        /// <summary>
        /// 栏目编号
        /// </summary>
        public int ParentID {
            get {
                return parentID;
            }
            set {
                parentID = value;
            }
        }

        /// <summary>
        /// 显示样式
        /// </summary>
        public string ShowClass {
            get {
                return showClass;
            }
            set {
                showClass = value;
            }
        }


        public bool IsDiv {
            set {
                isDiv = value;
            }
        }

        protected System.Web.UI.WebControls.HyperLink ArticleClassTitle;
        protected System.Web.UI.WebControls.HyperLink ArticleClassRss;
        protected System.Web.UI.WebControls.Repeater ArticleDataList;

        private int listCount = 1;
        private int titleLength = 20;
        private bool isBlank = false;
        private string showClass = "";
        private int parentID = 0;
        /// <summary>
        /// Passed to GetArticleClassLink for every title link; it starts at 1.
        /// </summary>
        private int page = 1;
        private bool isDiv = false;

        /// <summary>
        /// Filled by LoadData before DataBind, so the item handler can tell when it reaches the
        /// last row.
        /// </summary>
        private int recordCount = 0;
        private int currentRecord = 0;

        protected void Page_Load(object sender, EventArgs e) {
            // On postbacks no data is fetched or rebound.
            if (!IsPostBack) {
                LoadData();
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData() {
            TalleLor.Components.Business.NewsCategory cls = new TalleLor.Components.Business.NewsCategory();
            dt = cls.GetArticleChildClass(ParentID);
            // A null result becomes an empty table, giving a count of 0 and binding no items.
            if (dt == null) dt = new DataTable();
            recordCount = dt.Rows.Count;
            ArticleDataList.DataSource = dt;
            ArticleDataList.DataBind();
        }
        #region Web 窗体设计器生成的代码

        protected override void OnInit(EventArgs e) {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的
            //
            InitializeComponent();
            // InitializeComponent runs first so the ItemDataBound handler is attached before
            // Page_Load binds the repeater; without it, no links would be filled.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.ArticleDataList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.ArticleDataList_ItemDataBound);
        }
        #endregion

        private void ArticleDataList_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e) {
            // Header, footer and separator items are skipped, so currentRecord counts data rows
            // only.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {
                currentRecord++;
                DataRowView rowTemp = (System.Data.DataRowView)e.Item.DataItem;

                // The class name is cut to titleLength by Utils.Left, and the link is made
                // relative two folders up.
                base.BinderHyperLink((HyperLink)e.Item.FindControl("ArticleClassTitle"), Utils.Left(rowTemp["ClassName"].ToString(), titleLength), "../../" + TalleLor.Components.UrlLink.GetArticleClassLink(rowTemp["ClassID"].ToString(), page.ToString()), isBlank);
                // The RSS link gets null text and true as its last argument, where the title link
                // passes isBlank.
                base.BinderHyperLink((HyperLink)e.Item.FindControl("ArticleClassRss"), null, "../../" + TalleLor.Components.UrlLink.GetArticleClassRssLink(rowTemp["ClassID"].ToString()), true);

                if (!isDiv) {
                    // With listCount 3, the third and sixth rows each close their table row and
                    // open a new one.
                    if (currentRecord % listCount == 0) {
                        e.Item.Controls.Add(new LiteralControl("</tr><tr>"));
                    }
                    // At the last row the remaining cells are padded: for listCount 3 and 5 rows,
                    // iend = 3 - 5 % 3 = 1 empty cell; for 2 rows, iend = 3 - 2 = 1.
                    if (recordCount == currentRecord) {
                        int iend;
                        if (recordCount > listCount) {
                            iend = listCount - currentRecord % listCount;
                        } else {
                            iend = listCount - recordCount;
                        }
                        for (int i = 0; i < iend; i++) {
                            e.Item.Controls.Add(new LiteralControl("<td class='" + showClass + "'></td>"));
                        }
                    }
                }
            }
        }
    }
}
