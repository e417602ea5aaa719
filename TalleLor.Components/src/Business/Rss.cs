using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using TalleLor.Components.Utility;

namespace TalleLor.Components.Business
{
    /// <summary>
    /// Rss 新闻簇
    /// </summary>
    public class Rss
    {

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            set { title = value; }
            get { return title; }
        }

        /// <summary>
        /// 连接
        /// </summary>
        public string Link
        {
            set { link = value; }
            get { return link; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            set { description = value; }
            get { return description; }
        }

        /// <summary>
        /// 版权
        /// </summary>
        public string Copyright
        {
            set { copyright = value; }
            get { return copyright; }
        }

        /// <summary>
        /// 生成日期
        /// </summary>
        public string LastBuildDate
        {
            set { lastBuildDate = value; }
            get { return lastBuildDate; }
        }

        /// <summary>
        /// 文档
        /// </summary>
        public string Dosc
        {
            set { dosc = value; }
            get { return dosc; }
        }

        /// <summary>
        /// 生成器
        /// </summary>
        public string Generator
        {
            set { generator = value; }
            get { return generator; }
        }

        /// <summary>
        /// Backing fields for the channel metadata, each starting as an empty string rather than
        /// null.
        /// </summary>
        private string title = string.Empty;
        private string link = string.Empty;
        private string description = string.Empty;
        private string copyright = string.Empty;
        private string lastBuildDate = string.Empty;
        private string dosc = string.Empty;
        private string generator = string.Empty;
        /// <summary>
        /// Holds the last query result and is overwritten by every Get method, so it only reflects
        /// the most recent call.
        /// </summary>
        private DataTable dataTable = null;
        /// <summary>
        /// Row limit passed to the recommended and sale queries; the category and article methods
        /// pass a literal 10 instead.
        /// </summary>
        private int topNum = 10;
        private Config c = null;
        private News article = null;
        private Product good = null;
        private Category gs = null;

        /// <summary>
        /// Creates the data-access objects that the Get methods query, so any Rss instance can
        /// build a feed right away.
        /// </summary>
        public Rss()
        {
            c = Config.Current;
            article = new News();
            gs = new Category();
            good = new Product();
        }

        /// <summary>
        /// 得到商品数据XML
        /// </summary>
        public string GetGoodsDataXML(int acid)
        {
            // Queries goods for acid, passing 10 as the second argument, and wraps the rows; a
            // null table gives null items, which concatenate as nothing in the header.
            dataTable = gs.GetChildGoods(acid, 10);
            string resultXml = GetGoodsListXML(dataTable);
            return GetHeadAndFootXML(resultXml);
        }

        public string GetArticleDataXML(int gcid)
        {
            // Uses the DataSource table of the PageDataSource returned for gcid with the arguments
            // null, 10 and 1.
            PageDataSource pds = article.GetArticle(null, gcid, 10, 1);
            dataTable = pds.DataSource;
            string resultXml = GetArticleListXML(dataTable);
            return GetHeadAndFootXML(resultXml);
        }
        /// <summary>
        /// 得到推荐商品数据XML
        /// </summary>
        public string GetRecommendGoods()
        {
            dataTable = good.GetCommendGoodsDataTable(topNum);

            string resultXml;
            // A null table still yields a complete channel with no items, so callers always
            // receive well-formed feed XML.
            if (dataTable != null)
            {
                resultXml = GetGoodsListXML(dataTable);
            }
            else
            {
                resultXml = "";
            }
            return GetHeadAndFootXML(resultXml);
        }

        /// <summary>
        /// 得到热卖商品数据XML
        /// </summary>
        public string GetSaleGoods()
        {
            // Same flow as GetRecommendGoods, but the rows come from the sale query with the same
            // topNum limit.
            dataTable = good.GetSaleGoodsDataTable(topNum);

            string resultXml;
            if (dataTable != null)
            {
                resultXml = GetGoodsListXML(dataTable);
            }
            else
            {
                resultXml = "";
            }
            return GetHeadAndFootXML(resultXml);
        }


        /// <summary> 
        /// 得到文章数据XML 
        /// </summary> 
        public string GetArticleListXML(DataTable dt)
        {
            // Writes one item per row and needs the columns Title, Description, Content, ArticleID
            // and JoinDate; a missing column makes the DataRow indexer throw.
            StringBuilder sb = new StringBuilder();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append("<item>\r\n");
                    sb.Append("<title>" + Utils.ReplaceTableTag(dt.Rows[i]["Title"].ToString()) + "</title>\r\n");
                    sb.Append("<description>" + Utils.ReplaceTableTag(dt.Rows[i]["Description"].ToString()) + "</description>\r\n");
                    sb.Append("<content>" + Utils.ReplaceTableTag(dt.Rows[i]["Content"].ToString()) + "</content>\r\n");
                    // Joins the site URL for Utils.Domain with the article link and escapes only
                    // "&" in that link part, because a bare ampersand is invalid in XML text.
                    sb.Append("<link>" + Utils.GetSiteUrlAndPath(Utils.Domain) + UrlLink.GetArticleLink(dt.Rows[i]["ArticleID"].ToString()).Replace("&", "&amp;") + "</link>\r\n");
                    sb.Append("<pubDate>" + Utils.ReplaceTableTag(dt.Rows[i]["JoinDate"].ToString()) + "</pubDate>\r\n");
                    // Every article item gets the same fixed generator value, whatever the row
                    // holds.
                    sb.Append("<generator>wp</generator>\r\n");
                    sb.Append("</item>\r\n");
                }
                return sb.ToString();
            }
            else
            {
                // Returns null rather than an empty string; string concatenation in
                // GetHeadAndFootXML turns it into nothing.
                return null;
            }
        }

        /// <summary> 
        /// XML头和尾 
        /// </summary> 
        /// <returns></returns> 
        public string GetHeadAndFootXML(string dataXML)
        {
            string strXml;
            // Each channel property passes through Utils.ReplaceTableTag, while dataXML is
            // inserted unchanged before the closing channel tag. lastBuildDate is DateTime.Now as
            // formatted by the current culture, not the LastBuildDate property.
            strXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss \r\n"
                + "                xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"\r\n"
                + "\t\t\t\txmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"\r\n"
                + "\t\t\t\txmlns:slash=\"http://purl.org/rss/1.0/modules/slash/\" version=\"2.0\">\r\n"
                + "                <channel><title>" + Utils.ReplaceTableTag(this.Title) + "</title>\r\n"
                + "<link>" + Utils.ReplaceTableTag(this.Link) + "</link>\r\n"
                + "<description>" + Utils.ReplaceTableTag(this.Description) + "</description>\r\n"
                + "<copyright>" + Utils.ReplaceTableTag(this.Copyright) + "</copyright>\r\n"
                + "<lastBuildDate>" + System.DateTime.Now + "</lastBuildDate>\r\n"
                + "<genertor>" + Utils.ReplaceTableTag(this.Generator) + "</genertor>\r\n"
                + dataXML + "</channel>\r\n"
                + "</rss>";

            return strXml;
        }

        /// <summary> 
        /// 得到商品数据XML 
        /// </summary>         
        public string GetGoodsListXML(DataTable dt)
        {
            // Writes one item per row and needs the columns Title, MarketPrice, MemberPrice,
            // Description, GoodsID, JoinDate and Keywords.
            StringBuilder sb = new StringBuilder();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append("<item>\r\n");
                    sb.Append("<title>" + Utils.ReplaceTableTag(dt.Rows[i]["Title"].ToString()) + "</title>\r\n");
                    sb.Append("<marketPrice>" + Utils.ReplaceTableTag(dt.Rows[i]["MarketPrice"].ToString()) + "</marketPrice>\r\n");
                    sb.Append("<memberPrice>" + Utils.ReplaceTableTag(dt.Rows[i]["MemberPrice"].ToString()) + "</memberPrice>\r\n");
                    sb.Append("<description>" + Utils.ReplaceTableTag(dt.Rows[i]["Description"].ToString()) + "</description>\r\n");
                    // Prefixes Utils.SiteUrlAndPath, unlike the article feed, and escapes "&" in
                    // the product link part only.
                    sb.Append("<link>" + Utils.SiteUrlAndPath + UrlLink.GetProductLink(dt.Rows[i]["GoodsID"].ToString()).Replace("&", "&amp;") + "</link>\r\n");
                    sb.Append("<joinDate>" + Utils.ReplaceTableTag(dt.Rows[i]["JoinDate"].ToString()) + "</joinDate>\r\n");
                    sb.Append("<keywords>" + Utils.ReplaceTableTag(dt.Rows[i]["Keywords"].ToString()) + "</keywords>\r\n");
                    sb.Append("</item>\r\n");
                }
                return sb.ToString();
            }
            else
            {
                // A null table returns null, which the header concatenation renders as an empty
                // item list.
                return null;
            }
        }
    }
}
