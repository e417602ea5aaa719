/*
 * Lets an administrator create a help article or edit an existing one, depending on whether the
 * helpid query value is present. On first load the category list is bound from HelpCategory, and
 * in edit mode the stored article is then read into the form. Saving inserts a new Help or updates
 * the one named by helpid, then shows a message and redirects. A separate link button adds a
 * category and rebinds the list.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AddHelp 的摘要说明。
	/// </summary>
	public class AddHelp : CalveLiaAdminPage
	{
        /// <summary>
        /// Return address to the help list, rebuilt on every request. In edit mode it carries the
        /// Page and key query values through, so ?helpid=5&amp;Page=3&amp;key=faq gives
        /// HelpList.aspx?Page=3&amp;key=faq.
        /// </summary>
        private string url;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.LinkButton AddClass;
        protected System.Web.UI.HtmlControls.HtmlInputHidden funcParam;
        protected System.Web.UI.HtmlControls.HtmlInputText Title;
        protected System.Web.UI.WebControls.RequiredFieldValidator RTitle;
        protected System.Web.UI.WebControls.DropDownList Type;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected TalleLor.Controls.HtmlEditor Content;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit Add;
        protected System.Web.UI.HtmlControls.HtmlAnchor GoBack;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		    this.SmartNavigation=false;
			
            if(Request.QueryString["helpid"]!=null)
            {
                url = "HelpList.aspx?Page=" + Request.QueryString["Page"] + "&key=" + Request.QueryString["key"];
            }
            else
            {
                url = "HelpList.aspx";
            }
            GoBack.HRef=url;
            // Editor settings are applied on every request, not only the first, so they are also
            // in place on postbacks.
            Content.StyleID="styleID";
            Content.Width=600;
            Content.Height=100;
            Content.FormBar=false;
            Content.CommStyleBar=false;
			if(!IsPostBack)
			{
				// Categories must be bound before InitData runs, because InitUpdateData matches
				// the stored category against these items.
				InitType();
                InitData();
			}
		}

        private void InitData()
        {
            if(Request.QueryString["helpid"]!=null)
            {
                InitUpdateData(Convert.ToInt32(Utils.IsNumericForTry(Request.QueryString["helpid"],"10")));
            }
        }

        /// <summary>
        /// 载入指定ID的文章
        /// </summary>
        /// <param name="id"></param>
        private void InitUpdateData(int id)
        {
            Help help=new Help(id);
            Title.Value=help.Title;
            // Selects the stored category only when it exists among the bound items, because
            // assigning a value that is missing from a DropDownList raises an exception.
            for(int i=0;i<this.Type.Items.Count;i++)
            {
                if(Type.Items[i].Value==help.ClassID.ToString())
                {
                    Type.SelectedValue=help.ClassID.ToString();
		            break;
                }
            }
            Content.Text=help.Content;
            // Relabels the submit button for edit mode.
            Add.Value="修改";
        }

        private void InitType()
        {
            Components.Business.HelpCategory ac=new Components.Business.HelpCategory();
            Dt=ac.GetHelpClass();
            Type.DataSource=Dt;
            Type.DataTextField="ClassName";
            Type.DataValueField="ClassID";
            Type.DataBind();
        }
		#region OnInit
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
            // The ManageHelp check runs during initialization, so it happens before Page_Load and
            // before any postback handler.
            IsHaveAuth();
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            Add.ServerClick+=new EventHandler(Add_ServerClick);
            this.AddClass.Click += new System.EventHandler(this.AddClass_Click);
		}
		#endregion
		#endregion

        #region 需要权限
        private void IsHaveAuth()
        {
            //需要权限
            CheckAuth(AuthorityName.ManageHelp);
        }

        #endregion

        private void Add_ServerClick(object sender, System.EventArgs e)
        {
            // The mode is decided from the query string again at submit time, since a postback
            // keeps the same URL.
            if(Request.QueryString["helpid"]==null)
            {
                Help help=new Help();
                help.ClassID = Convert.ToInt32(Utils.IsNumericForTry(Type.SelectedValue, "0"));
                help.Title=Title.Value;
                help.Content=Content.Text;
                help.JoinDate=System.DateTime.Now;
                help.Insert();
                MessageBox.ShowConfirmAndRedirect(this, "帮助添加成功,是否继续添加？","AddHelp.aspx",url);
            }
            else
            {
                Help help=new Help(Convert.ToInt32(Utils.IsNumericForTry(Request.QueryString["helpid"], "0")));
                // Unlike the insert branch, which passes "0", this branch passes "10" as the
                // second argument for the selected category.
                help.ClassID = Convert.ToInt32(Utils.IsNumericForTry(Type.SelectedValue, "10"));
                help.Title=Title.Value;
                help.Content=Content.Text;
                // JoinDate is reset to the current time on update as well, so it ends up holding
                // the time of the last edit.
                help.JoinDate=System.DateTime.Now;
                help.Update();
                MessageBox.ShowAndRedirect(this, "操作成功！", url);
            }
        }
        protected void AddClass_Click(object sender, System.EventArgs e)
        {
            Components.Business.HelpCategory c = new Components.Business.HelpCategory();
            // The category name comes from the hidden funcParam field, which is filled on the
            // client. InitType rebinds the list so the new category shows at once.
            c.Name = funcParam.Value;
            c.JoinDate = DateTime.Now;
            c.Insert();
            InitType();
        }

    }
}
