/*
 * Base class for user controls that render lists and pages of data. It gives them helpers to read
 * query-string and form values, turn a record count into a page count, and fill controls inside
 * DataList, Repeater and GridView rows from their item-bound events. It can also add a title and
 * meta tags to the host page's header. WebSkin loads these controls from a theme folder and copies
 * its showid and pagesize into the public fields below before adding the control. Those two values
 * are therefore set before the control's own lifecycle runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalleLor.Utility;
using TalleLor.Config;

namespace TalleLor.Web.Component
{
    /// <summary>
    /// Summary description for ControlBase
    /// </summary>
    public class ControlBase : System.Web.UI.UserControl
    {
        public int showid=0;
        public int pagesize = 0;
        public int titlemaxlength = 0;
        public string pageurl = "";
        #region 分页控制
        /// <summary>
        /// Rounds up. For example, 45 records at pagesize 10 give 4 with remainder 5, so 5 pages.
        /// Zero records give 0, which is raised to 1 so a pager always has one page. A pagesize of
        /// 0 makes the integer division throw DivideByZeroException.
        /// </summary>
        public int GetPageCount(int recordCount, int pagesize)
        {
            int pageCount = recordCount / pagesize;
            pageCount = recordCount % pagesize != 0 ? pageCount + 1 : pageCount;
            pageCount = pageCount == 0 ? 1 : pageCount;
            return pageCount;
        }
        #endregion
        #region 判断处理数据绑定行
        /// <summary>
        /// True only for Item and AlternatingItem. Header, footer, separator, selected and edit
        /// items are skipped, so binding code runs only on plain data rows.
        /// </summary>
        public bool CheckItem(DataListItemEventArgs e)
        {
            return (e.Item.ItemType == ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item);
        }
        public bool CheckItem(RepeaterItemEventArgs e)
        {
            return (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item);
        }
        #endregion
        #region 获取页面参数
        /// <summary>
        /// A missing key yields an empty string, never null.
        /// </summary>
        public string GetParameter(string name)
        {
            return Request.QueryString[name] != null ? Request.QueryString[name].ToString() : "";
        }
        #endregion
        #region 设置页面元素
        //设置完整的页面布局
        public void SetAll(System.Web.UI.Page page,string title,string description,string keywords)
        {
            // The description is inserted at header index 1 before the keywords at index 2, so the
            // keywords end up directly after the description. The title is prepended, not
            // replaced.
            SetTitle(page,title);
            SetDescription( page,description);
            SetKeywords(page,keywords);
        }
        //设置描述
        public void SetDescription(System.Web.UI.Page page, string description)
        {
            HtmlMeta mymeta = new HtmlMeta();
            mymeta.Name = "description";
            mymeta.Content = description;
            // AddAt throws ArgumentOutOfRangeException if the header holds fewer controls than the
            // index.
            page.Header.Controls.AddAt(1, mymeta);
        }
        //设置关键词
        public void SetKeywords(System.Web.UI.Page page, string keywords)
        {
            HtmlMeta mymeta = new HtmlMeta();
            mymeta.Name = "keywords";
            mymeta.Content = keywords;
            page.Header.Controls.AddAt(2, mymeta);
        }
        #endregion
        #region 设置DataListItem元素
        //设置超链接
        public void SetHyperLink(DataListItemEventArgs e, string name,string text,bool target,string navigateUrl)
        {
            // Passes an empty img, so ImageUrl keeps whatever the markup set.
            SetHyperLink(e, name, text, "", target, navigateUrl);
        }
        public void SetHyperLink(RepeaterItemEventArgs e, string name, string text, bool target, string navigateUrl)
        {
            SetHyperLink(e, name, text, "", target, navigateUrl);
        }
        //设置超链接
        public void SetHyperLink(DataListItemEventArgs e,string name,string text,string img,bool target,string navigateUrl)
        {
            // Looks the control up by ID within this row only. A missing ID leaves hl null and the
            // first property set throws. A control of another type makes the cast throw.
            HyperLink hl=(HyperLink)e.Item.FindControl(name);
            // Empty text leaves both Text and ToolTip as in the markup. Non-empty text becomes
            // both the label and the tooltip.
            if(text!="")
            {
                hl.Text=text;
            }
            if (target)
            {
                hl.Target = "_blank";
            }
            if(text!="")
            {
                hl.ToolTip=text;
            }
            if(img!="")
            {
                 hl.ImageUrl=img;
            }
            if(navigateUrl!="")
            {
                hl.NavigateUrl=navigateUrl;
            }
        }
        /// <summary>
        /// Same rules as the DataList overload above, for Repeater rows.
        /// </summary>
        public void SetHyperLink(RepeaterItemEventArgs e, string name, string text, string img, bool target, string navigateUrl)
        {
            HyperLink hl = (HyperLink)e.Item.FindControl(name);
            if (text != "")
            {
                hl.Text = text;
            }
            if (target)
            {
                hl.Target = "_blank";
            }
            if (text != "")
            {
                hl.ToolTip = text;
            }
            if (img != "")
            {
                hl.ImageUrl = img;
            }
            if (navigateUrl != "")
            {
                hl.NavigateUrl = navigateUrl;
            }
        }
        //设置超链接按钮
        public void SetLinkButton(RepeaterItemEventArgs e,string name,string text,string commondName,int id)
        {
            SetLinkButton(e, name, text, commondName, id, "");
        }
        public void SetLinkButton(RepeaterItemEventArgs e, string name, string text, string commondName, int id, string confirm)
        {
            LinkButton lb = (LinkButton)e.Item.FindControl(name);
            if(text!="")
            {
                lb.Text=text;
            }
            if(commondName!="")
            {
                lb.CommandName=commondName;
            }
            // Always overwritten, for example id 42 becomes "42", for the ItemCommand handler to
            // parse back.
            lb.CommandArgument=id.ToString();
            if (confirm != "")
            {
                // Returning the result of confirm cancels the click, and with it the postback,
                // when the user picks Cancel.
                lb.Attributes.Add("onclick", "return confirm('" + confirm + "')");
            }
        }
        //设置Literal元素
        public void  SetLiteral(RepeaterItemEventArgs e,string name,string text)
        {
            Literal lt=(Literal)e.Item.FindControl(name);
            lt.Text=text;
        }

        public void SetTitle(System.Web.UI.Page page, string title)
        {
            // Prepends to the existing title: "Shoes" before " - Shop" gives "Shoes - Shop".
            page.Header.Title = title + page.Header.Title;
        }
        #endregion
        #region 获取请求参数
        protected int GetIntPara(string name)
        {
            // Absent gives 0. A non-numeric value throws FormatException.
            return Request.QueryString[name] != null ? Convert.ToInt32(Request.QueryString[name]) : 0;
        }
        protected string GetStringPara(string name)
        {
            return Request.QueryString[name] != null ? Request.QueryString[name].ToString() : "";
        }
        //获取当前URL
        protected string GetUrl()
        {
            return Request.RawUrl;
        }

        //获取当前分页页码
        protected int GetPage()
        {
            // Turns the 1-based page in the URL into a 0-based index. For example, page=3 gives 2.
            // page=0 gives -1, which is clamped to 0, as is an absent parameter.
            int page=(Request.QueryString["page"]!= null ? Convert.ToInt32(Request.QueryString["page"]) - 1 : 0);
            return page<0?0:page;
        }
        #endregion
        #region 获取表单信息
        protected int GetIntTextBox(TextBox tb)
        {
            if (tb != null)
            {
                // A null box gives 0, but empty or non-numeric text throws FormatException.
                return Convert.ToInt32(tb.Text);
            }
            return 0;
        }
        protected string GetStringTextBox(TextBox tb)
        {
            if (tb != null)
            {
                return tb.Text;
            }
            return "";
        }
        protected int GetIntRadioButtonList(RadioButtonList rb)
        {
            // With nothing selected, SelectedValue is empty and the conversion throws
            // FormatException.
            if (rb != null)
                return Convert.ToInt32(rb.SelectedValue);
            return 0;
        }
        #endregion
        #region 信息提示
        protected void Alert(string str)
        {
            MessageBox.Show(this.Page, str);
        }
        protected void Confirm(string str, string url)
        {
            MessageBox.ShowAndRedirect(this.Page, str, url);
        }
        #endregion
        #region 数据绑定处理
        //gridview
        protected bool CheckItemType(GridViewRowEventArgs e)
        {
            // Only data rows pass; header, footer, pager and other row types are skipped.
            return (e.Row.RowType == DataControlRowType.DataRow);
        }
        protected void SetLinkButton(GridViewRowEventArgs e, string id, string commandName, string commandArgument)
        {
            LinkButton lb = (LinkButton)e.Row.FindControl(id);
            // Null means leave unchanged; an empty string is assigned. The Repeater overloads
            // instead skip on an empty string.
            if (commandName != null)
                lb.CommandName = commandName;
            if (commandArgument != null)
                lb.CommandArgument = commandArgument;
        }
        protected void SetConfirm(GridViewRowEventArgs e, string id, string message)
        {
            LinkButton lb = (LinkButton)e.Row.FindControl(id);
            lb.Attributes.Add("onclick", "return confirm('" + message + "');");
        }
        protected void SetHyperLink(GridViewRowEventArgs e, string id, string url)
        {
            HyperLink hl = (HyperLink)e.Row.FindControl(id);
            hl.NavigateUrl = url;
        }
        protected void SetImgButton(GridViewRowEventArgs e, string id, string imgUrl, string commandArgument)
        {
            ImageButton ib = (ImageButton)e.Row.FindControl(id);
            ib.ImageUrl = imgUrl;
            // CommandName is the button's own ID, so a command handler can tell which image button
            // fired by its ID.
            ib.CommandName = id;
            if (commandArgument != null)
                ib.CommandArgument = commandArgument;
        }

        //datalist
        protected bool CheckItemType(DataListItemEventArgs e)
        {
            return (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item);
        }
        protected void SetLinkButton(DataListItemEventArgs e, string id, string commandName, string commandArgument)
        {
            LinkButton lb = (LinkButton)e.Item.FindControl(id);
            if (commandName != null)
                lb.CommandName = commandName;
            if (commandArgument != null)
                lb.CommandArgument = commandArgument;
        }
        protected void SetConfirm(DataListItemEventArgs e, string id, string message)
        {
            LinkButton lb = (LinkButton)e.Item.FindControl(id);
            lb.Attributes.Add("onclick", "return confirm('" + message + "');");
        }
        protected void SetHyperLink(DataListItemEventArgs e, string id, string url)
        {
            // Passes an empty title, so the markup text is kept and only NavigateUrl changes.
            SetHyperLink(e, id, "", url);
        }
        protected void SetHyperLink(DataListItemEventArgs e, string id, string title, string url)
        {
            HyperLink hl = (HyperLink)e.Item.FindControl(id);
            if (title != "")
                hl.Text = title;
            hl.NavigateUrl = url;
        }
        protected void SetHyperLink(DataListItemEventArgs e, string id, string title, string url, bool target)
        {
            HyperLink hl = (HyperLink)e.Item.FindControl(id);
            if (title != "")
                hl.Text = title;
            hl.NavigateUrl = url;
            if (target)
                hl.Target = "_blank";
        }
        protected void SetImgButton(DataListItemEventArgs e, string id, string imgUrl, string commandArgument)
        {
            ImageButton ib = (ImageButton)e.Item.FindControl(id);
            ib.ImageUrl = imgUrl;
            ib.CommandName = id;
            if (commandArgument != null)
                ib.CommandArgument = commandArgument;
        }
        protected void SetLiteral(DataListItemEventArgs e, string id, string text)
        {
            Literal lt = (Literal)e.Item.FindControl(id);
            // A missing Literal is skipped here, whereas the Repeater SetLiteral above throws.
            if (lt != null)
                lt.Text = text;
        }

        //Repeater
        protected bool CheckItemType(RepeaterItemEventArgs e)
        {
            return (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem);
        }
        #endregion
        #region 其他
        protected string EncodeUrl(string url)
        {
            return Server.UrlEncode(url);
        }
        public void SetHeader(string title, string keywords, string description)
        {
            // Replaces the title instead of prepending. Keywords go at index 1 and description at
            // index 2, the reverse of the order SetAll produces.
            this.Page.Header.Title = title;
            HtmlMeta mymeta = new HtmlMeta();
            mymeta.Name = "keywords";
            mymeta.Content = keywords;
            this.Page.Header.Controls.AddAt(1, mymeta);
            mymeta = new HtmlMeta();
            mymeta.Name = "description";
            mymeta.Content = description;
            this.Page.Header.Controls.AddAt(2, mymeta);
        }
        #endregion
    }
}
