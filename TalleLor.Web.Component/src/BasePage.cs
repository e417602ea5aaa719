/*
 * Base for storefront pages, where each page stops with the shop's closing message while the shop
 * is switched off, unless its path is under /admin/. AdminPage and UserPage run their own login
 * checks first and then call this OnInit, so a redirect from those checks comes before the
 * closed-shop check. The rest are helpers for page code: reading query-string and form values with
 * defaults, filling controls inside GridView, DataList and Repeater rows from their item events,
 * popping up messages, adding head meta tags and counting pages. The row helpers look controls up
 * by ID in the current row and cast them, so the IDs and control types must match the item
 * templates.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using TalleLor.UrlRewrite;
using TalleLor.Model;
using TalleLor.BLL;
using TalleLor.Utility;

namespace TalleLor.Web.Component
{
    /// <summary>
    /// Summary description for BasePage
    /// </summary>
    public class BasePage : TalleLor.UrlRewrite.PageBase
    {
        /// <summary>
        /// Base for storefront pages. shopInfo is read once each time a page is created, before any
        /// page event runs.
        /// </summary>
        public UserInfo userInfo;
        public ShopInfo shopInfo=Shop.GetShopInfo();
        /// <summary>
        /// 绑定皮肤
        /// </summary>
        protected System.Collections.Hashtable skinTag = new System.Collections.Hashtable();

        /// <summary>
        /// 网店关闭时前台页面只显示关闭原因, 管理页面照常打开
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The path is lower-cased, so "/Admin/" in any casing also skips the closed-shop
            // message and lets management pages open.
            if (!shopInfo.ShopOn && !Request.Path.ToLower().Contains("/admin/"))
            {
                Response.Write("<h1 align='center'>" + shopInfo.Cause + "</h1>");
                // Response.End stops the request here, so base.OnInit and every later page stage
                // are skipped for a closed storefront.
                Response.End();
            }
            // Reached only when the shop is open or the path is under /admin/.
            base.OnInit(e);
        }


        #region 获取页面参数
        protected decimal GetDecimalPara(string name)
        {
            // A missing key gives 0. A malformed number throws, and parsing follows the server's
            // current culture.
            return Request.QueryString[name] != null ? Convert.ToDecimal(Request.QueryString[name]) : 0;
        }

        /// <summary>
        /// A missing key gives 0, but an empty or non-numeric value such as "?id=" or "?id=abc"
        /// makes Convert.ToInt32 throw.
        /// </summary>
        protected int GetIntPara(string name)
        {
            return Request.QueryString[name] != null ? Convert.ToInt32(Request.QueryString[name]) : 0;
        }
        protected string GetStringPara(string name)
        {
            // An absent key gives an empty string rather than null, so callers can compare with ""
            // directly.
            return Request.QueryString[name] != null ? Request.QueryString[name].ToString() : "";
        }
        /// <summary>
        /// Takes names separated by '|' and returns the first one found in the query string, form,
        /// cookies or server variables, in that order of name; for example "id|pid" prefers id.
        /// Empty if none is found.
        /// </summary>
        protected string GetStringsPara(string paras)
        {
            string[] names=paras.Split('|');
            string info="";
            foreach(string name in names)
            {
                if(Request[name]!=null)
                {
                    info=Request[name];
                    break;
                }
            }
            return info;
        }
        //获取当前URL
        protected string GetUrl()
        {
            return Request.RawUrl;
        }

        //获取当前分页页码
        protected int GetPage()
        {
            // 1-based in the URL and 0-based in the result; anything below 1 becomes 0.
            int page=(Request.QueryString["page"]!= null ? Convert.ToInt32(Request.QueryString["page"]) - 1 : 0);
            // For example ?page=3 gives 2, and ?page=0 gives -1, which is clamped to 0; a
            // non-numeric value throws before the clamp.
            return page<0?0:page;
        }
        #endregion
        #region 获取表单信息
        /// <summary>
        /// A null box gives 0, but an empty or non-numeric Text throws, because Convert.ToInt32
        /// rejects "".
        /// </summary>
        protected int GetIntTextBox(TextBox tb)
        {
            if (tb != null)
            {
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
            // SelectedValue is an empty string when nothing is selected, so an unselected list
            // throws here instead of returning 0.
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
            // True only for data rows, so header, footer and pager rows, which lack the template's
            // controls, can be skipped before the FindControl helpers run.
            return (e.Row.RowType == DataControlRowType.DataRow);
        }
        protected void SetLinkButton(GridViewRowEventArgs e, string id, string commandName,string commandArgument)
        {
            // A missing control gives null and the assignments below throw, and a control of
            // another type throws on the cast. A null commandName or commandArgument keeps the
            // value from the markup.
            LinkButton lb = (LinkButton)e.Row.FindControl(id);
            if (commandName != null)
                lb.CommandName = commandName;
            if (commandArgument != null)
                lb.CommandArgument = commandArgument;
        }
        protected void SetConfirm(GridViewRowEventArgs e, string id, string message)
        {
            LinkButton lb = (LinkButton)e.Row.FindControl(id);
            // The handler returns confirm's result, so choosing Cancel in the browser stops the
            // LinkButton's postback.
            lb.Attributes.Add("onclick", "return confirm('" + message + "');");
        }
        protected void SetHyperLink(GridViewRowEventArgs e, string id, string url)
        {
            HyperLink hl = (HyperLink)e.Row.FindControl(id);
            hl.NavigateUrl = url;
        }
        /// <summary>
        /// When target is false, Target is left as the markup set it; it is never cleared.
        /// </summary>
        protected void SetHyperLink(GridViewRowEventArgs e, string id, string url,bool target)
        {
            HyperLink hl = (HyperLink)e.Row.FindControl(id);
            hl.NavigateUrl = url;
            if(target)
                hl.Target="_blank";
        }
        protected void SetImgButton(GridViewRowEventArgs e, string id, string imgUrl,string commandArgument)
        {
            ImageButton ib = (ImageButton)e.Row.FindControl(id);
            ib.ImageUrl = imgUrl;
            // The command name is set to the control's ID, so an ItemCommand or RowCommand handler
            // tells buttons apart by comparing e.CommandName with that ID.
            ib.CommandName = id;
            if (commandArgument != null)
                ib.CommandArgument = commandArgument;
        }
        protected void SetLitreal(GridViewRowEventArgs e, string id, string text)
        {
            Literal lr = (Literal)e.Row.FindControl(id);
            // Unlike the LinkButton and HyperLink setters, a missing Literal is ignored instead of
            // throwing.
            if (lr!=null)
                lr.Text = text;
        }


        //datalist
        protected bool CheckItemType(DataListItemEventArgs e)
        {
            // Only Item and AlternatingItem count; header, footer, separator, SelectedItem and
            // EditItem rows return false.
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
            // Passes "" as the title, which the overload below treats as "keep the link text from
            // the markup".
            SetHyperLink(e, id, "",url);
        }
        protected void SetHyperLink(DataListItemEventArgs e, string id,string title, string url)
        {
            HyperLink hl = (HyperLink)e.Item.FindControl(id);
            // An empty title leaves the markup's Text; any other string replaces it.
            if(title!="")
                hl.Text = title;
            hl.NavigateUrl = url;
        }
        protected void SetImgButton(DataListItemEventArgs e, string id, string imgUrl, string commandArgument)
        {
            ImageButton ib = (ImageButton)e.Item.FindControl(id);
            ib.ImageUrl = imgUrl;
            ib.CommandName = id;
            if (commandArgument != null)
                ib.CommandArgument = commandArgument;
        }
        protected void SetLitreal(DataListItemEventArgs e, string id, string text)
        {
            Literal lr = (Literal)e.Item.FindControl(id);
            if (lr != null)
                lr.Text = text;
        }

        //Repeater
        protected bool CheckItemType(RepeaterItemEventArgs e)
        {
            return (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item);
        }
        protected void SetLinkButton(RepeaterItemEventArgs e, string id, string commandName, string commandArgument)
        {
            LinkButton lb = (LinkButton)e.Item.FindControl(id);
            if (commandName != null)
                lb.CommandName = commandName;
            if (commandArgument != null)
                lb.CommandArgument = commandArgument;
        }
        protected void SetConfirm(RepeaterItemEventArgs e, string id, string message)
        {
            LinkButton lb = (LinkButton)e.Item.FindControl(id);
            lb.Attributes.Add("onclick", "return confirm('" + message + "');");
        }
        protected void SetHyperLink(RepeaterItemEventArgs e, string id, string url)
        {
            SetHyperLink(e, id, "",url);
        }
        protected void SetHyperLink(RepeaterItemEventArgs e, string id, string title, string url)
        {
            // Forwards with target false, so the link's Target stays as the markup set it.
            SetHyperLink(e, id, title, url, false);
        }
        protected void SetHyperLink(RepeaterItemEventArgs e, string id, string title, string url,bool target)
        {
            HyperLink hl = (HyperLink)e.Item.FindControl(id);
            if (title != "")
                hl.Text = title;
            if(target)
                hl.Target="_blank";
            hl.NavigateUrl = url;
        }
        protected void SetImgButton(RepeaterItemEventArgs e, string id, string imgUrl, string commandArgument)
        {
            ImageButton ib = (ImageButton)e.Item.FindControl(id);
            ib.ImageUrl = imgUrl;
            ib.CommandName = id;
            if (commandArgument != null)
                ib.CommandArgument = commandArgument;
        }
        protected void SetLitreal(RepeaterItemEventArgs e, string id, string text)
        {
            Literal lr = (Literal)e.Item.FindControl(id);
            // Unlike the other overloads, an empty text here keeps the Literal's existing text.
            if(lr!=null&&text!="")
                lr.Text = text;
        }
        protected void SetButton(RepeaterItemEventArgs e, string id, string commandName, string commandArgument)
        {
            // Same rules as SetLinkButton but for a Button; a missing control or one of another
            // type throws.
            Button bt = (Button)e.Item.FindControl(id);
            if (commandName != null)
                bt.CommandName = commandName;
            if (commandArgument != null)
                bt.CommandArgument = commandArgument;
        }
        #endregion
        #region 其他
        protected string EncodeUrl(string url)
        {
            // Server.UrlEncode turns spaces into '+' and escapes reserved characters, so the
            // result can be placed as one query-string value.
            return Server.UrlEncode(url);
        }
        public void SetHeader(string title, string keywords, string description)
        {
            this.Header.Title = title;
            HtmlMeta mymeta = new HtmlMeta();
            mymeta.Name = "keywords";
            mymeta.Content = keywords;
            // Fixed positions in the head: the head must already hold at least one control.
            this.Header.Controls.AddAt(1, mymeta);
            mymeta = new HtmlMeta();
            mymeta.Name = "description";
            mymeta.Content = description;
            // Index 2 counts the keywords tag inserted just before, so the description tag
            // directly follows it.
            this.Header.Controls.AddAt(2, mymeta);
      }
        #endregion
        #region Literal/HyperLink等页面参数设置
        /// <summary>
        /// A null control is ignored, so optional placeholders may be left out of a page's markup.
        /// </summary>
        public void SetLitreal(Literal lt, string text)
        {
            if (lt != null)
                lt.Text = text;
        }
        public void SetHyperLink(HyperLink hl, string title, string url,bool target)
        {
            if (hl != null)
            {
                // Unlike the row overloads, the title is always assigned here, so an empty title
                // clears the link text.
                hl.Text = title;
                if (target)
                    hl.Target = "_blank";
                hl.NavigateUrl = url;
            }
        }
        /// <summary>
        /// Same rounding as ControlBase: 25 records at 10 per page give 3, 0 records give 1, and a
        /// pagesize of 0 throws.
        /// </summary>
        public int GetPageCount(int recordCount, int pagesize)
        {
            // Integer division first, then one more page for any remainder: 25 / 10 = 2 plus one
            // for the remainder 5.
            int pageCount = recordCount / pagesize;
            pageCount = recordCount % pagesize != 0 ? pageCount + 1 : pageCount;
            // With no records the count would be 0, so at least one page is reported.
            pageCount = pageCount == 0 ? 1 : pageCount;
            return pageCount;
        }
        #endregion
    }
}
