/*
 * Shows one bulletin: the id comes from the "bid" query-string value, a Bulletin is built from it,
 * and its title, content and short-form publish date go into three literals. The title is also
 * passed to BinderTitle.
 */
namespace TalleLor.Web.Skin
{
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.WebBase;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class BulletinItem : CalveLiaControlFullPage
    {
        protected Literal HeaderTitle;
        protected HtmlForm form;
        protected MainHeader MainHeader;
        protected LeftAtSaleGoods LeftAtSaleGoods;
        protected MainFooter MainFooter;
        protected Literal CurrentBulletinTitle;
        protected Literal BulletinContent;
        protected Literal PublishDate;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a missing "bid" into 0 and throws FormatException for
            // non-numeric text, so a bad id fails here, before any literal is bound.
            Bulletin bulletin = new Bulletin(Convert.ToInt32(base.Request.QueryString["bid"]));
            this.BinderLiteral(this.CurrentBulletinTitle, bulletin.Title);
            this.BinderLiteral(this.BulletinContent, bulletin.Content);
            this.BinderLiteral(this.PublishDate, bulletin.JoinDate.ToShortDateString());
            this.BinderTitle(bulletin.Title);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
