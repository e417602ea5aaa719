/*
 * A page whose load and init handlers are empty, so whatever it returns comes from its markup.
 */
namespace TalleLor.Web
{
    using System;
    using System.Web.UI;

    public class ArticleRss : Page
    {
        private void Page_Load(object sender, EventArgs e)
        {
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
