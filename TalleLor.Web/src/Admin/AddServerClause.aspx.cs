/*
 * Admin page for editing the site-wide service clause held in Config.Current. On the first request
 * it configures the rich-text editor's toolbars and size and loads the current clause. Save copies
 * the editor text back into the configuration, calls Update and shows a confirmation.
 */
namespace TalleLor.Web.Admin
{
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;
    using TalleLor.Controls;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class AddServerClause : CalveLiaAdminPage
    {
        protected HtmlForm Form1;
        protected HtmlEditor ServerClause;
        protected Button Save;

        /// <summary>
        /// Only the snap, common-style and font bars end up enabled, and the editor is sized 600 by
        /// 200. Applied on the first request only.
        /// </summary>
        private void InitAttributes()
        {
            this.ServerClause.FormBar = false;
            this.ServerClause.OtherOptionBar = false;
            this.ServerClause.SpecialCharBar = false;
            this.ServerClause.Width = 600;
            this.ServerClause.Height = 200;
            this.ServerClause.FormBar = false;
            this.ServerClause.InsertBar = false;
            this.ServerClause.TableBar = false;
            this.ServerClause.SnapBar = true;
            this.ServerClause.SpecialCharBar = false;
            this.ServerClause.OptionBar = false;
            this.ServerClause.OtherOptionBar = false;
            this.ServerClause.CommStyleBar = true;
            this.ServerClause.FontBar = true;
        }

        private void InitData()
        {
            this.ServerClause.Text = Config.Current.ServerClause;
        }

        private void InitializeComponent()
        {
            this.Save.Click += new EventHandler(this.Save_Click);
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.SmartNavigation = false;
            if (!base.IsPostBack)
            {
                this.InitAttributes();
                this.InitData();
            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
            // Writes the editor text into Config.Current as it stands and persists it with Update.
            // Empty text is stored unchanged.
            Config current = Config.Current;
            current.ServerClause = this.ServerClause.Text;
            current.Update();
            MessageBox.Show(this, "保存成功！");
        }
    }
}
