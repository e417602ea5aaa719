/*
 * Shows the signed-in member's gift certificates and lets them activate a new one. Page_Load
 * builds a User from the cookie on every request, because Submit_Click needs its ID. The list is
 * bound on first load and again after a successful activation. GCList_ItemDataBound fills each
 * repeater row's literals from the certificate table columns.
 */
namespace TalleLor.Web.Skin
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using TalleLor.Components;
    using TalleLor.Components.Business;
    using TalleLor.Components.Utility;
    using TalleLor.Components.WebBase;

    public class MemberGiftCertificate : CalveLiaControlFullPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form;
        protected MainHeader MainHeader;
        protected LeftMenu LeftMenu;
        protected Literal CurrentUser;
        protected Repeater GCList;
        protected TextBox GCNumber;
        protected TextBox IdentifyingCode;
        protected System.Web.UI.WebControls.Button Submit;
        protected MainFooter MainFooter;

        /// <summary>
        /// Set in Page_Load, which runs before postback event handlers, so Submit_Click can rely on
        /// it.
        /// </summary>
        private User u;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            //从Cookie获取用户信息
            u = new User();
            u.InitFromCookie();
            //如果是第一次加载,则绑定
            if (!IsPostBack)
            {
                InitData();
            }
        }

        private void InitData()
        {
            //初始化当前登录用户
            BinderLiteral(CurrentUser,User.GetUserCookie(1));

            DataTable dt = u.GetUserGiftCertificate();
            // A null result is swapped for an empty table, so the repeater always receives a table
            // and simply renders no rows.
            if (dt == null)
            {
                dt = new DataTable();
            }
            GCList.DataSource = dt;
            GCList.DataBind();
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.GCList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.GCList_ItemDataBound);

        }

        protected void Submit_Click(object sender, System.EventArgs e)
        {
            GiftCertificate gc = new GiftCertificate(this.GCNumber.Text);
            // Activation is refused when loading the certificate by number reported an error, or
            // when the typed identifying code does not exactly match the stored one (a
            // case-sensitive comparison).
            if (gc.HaveError || gc.IdentifyingCode != this.IdentifyingCode.Text)
            {
                MessageBox.Show(this.Page, Language.Member_GiftCertificate_NumberError);
                return;
            }
            // On success the list is rebound before the message, so the newly activated
            // certificate already appears.
            bool success = gc.AddUser(u.ID, true);
            if (success)
            {
                InitData();
                MessageBox.Show(this.Page, Language.Member_GiftCertificate_Activation);
            }
            else
            {
                MessageBox.Show(this.Page, Language.Member_GiftCertificate_NoActivation);
            }

        }

        private void GCList_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;

                BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("gcNumber"), drv["GCNumber"].ToString());
                BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("gcName"), drv["GCName"].ToString());
                // Only the money column is formatted, through Utils.GetMoneyString; the other
                // columns show their raw string values.
                BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("gcMoney"), Utils.GetMoneyString(drv["GCMoney"].ToString()));
                BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("endTime"), drv["EndTime"].ToString());
                BinderLiteral((System.Web.UI.WebControls.Literal)e.Item.FindControl("gcCount"), drv["gcCount"].ToString());
            }
        }

    }
}
