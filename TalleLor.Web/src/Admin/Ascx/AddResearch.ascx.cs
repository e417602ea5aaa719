/*
 * Adds, edits or deletes a Research item chosen by the id query value. InitRS runs on every
 * request so that rs is ready for buttonOK_Click. The form fields are filled from rs only on the
 * first request, so edits posted back are kept. Saving inserts or updates the record and returns
 * to Research.aspx.
 */
namespace TalleLor.Web.Admin.Ascx
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using TalleLor.Components;
    using TalleLor.Components.WebBase;
    using TalleLor.Components.Utility;
    using TalleLor.Components.Business;

	/// <summary>
	///		AddResearch 的摘要说明。
	/// </summary>
	public class AddResearch : CalveLiaControl
	{
        /// <summary>
        /// 表单
        /// </summary>
		protected HtmlForm Form1;
        /// <summary>
        /// 问题
        /// </summary>
        protected TextBox txtResearchName;
        /// <summary>
        /// 验证问题
        /// </summary>
		protected RequiredFieldValidator RequiredFieldValidator1;
        /// <summary>
        /// 描述
        /// </summary>
        protected TextBox txtResearchDescrip;
        /// <summary>
        /// 验证描述
        /// </summary>
		protected RequiredFieldValidator Requiredfieldvalidator2;
        /// <summary>
        /// 显示
        /// </summary>
		protected CheckBox isShow; 
		/// <summary>
		/// danxuan checked maps to Type 0 and fuxuan checked maps to Type 1.
		/// </summary>
		protected RadioButton danxuan;
		protected RadioButton fuxuan;
        /// <summary>
        /// 提交按钮
        /// </summary>
		protected Button buttonOK;
		private Research rs;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitRS();
			if(!IsPostBack)
			{
				InitAttribute();
			}
		}
		#region 初始化研究
		/// <summary>
		/// 初始化研究
		/// </summary>
		private void InitRS()
		{
			int id=Utils.GetID(Request.QueryString["id"]);
			// An id of 0 means a new record; any other id loads that record.
			if(id==0)
			{
				rs=new Research();
				
			}
			else
			{
				rs=new Research(id);
				// With dt=1 the record is deleted at once and Back redirects, so nothing after
				// this point is rendered.
				if(Request.QueryString["dt"]=="1")
				{
					rs.Delete();
					Back();
				}
				buttonOK.Text="更新";
			}

		}
		#endregion
		#region 取消并返回
		private void Back()
		{
			Response.Redirect("Research.aspx");
		}
		#endregion
		#region 初始化属性
		private void InitAttribute()
		{
			txtResearchName.Text=rs.Name;
			txtResearchDescrip.Text=rs.Content;
			if(rs.IsShow)
			{
				isShow.Checked=true;
			}
			else
			{
				isShow.Checked=false;
			}
			if(rs.Type==0)
			{
				//单选
				danxuan.Checked=true;
				fuxuan.Checked=false;
			}
			else
			{
				//复选
				danxuan.Checked=false;
				fuxuan.Checked=true;
			}
		}

		#endregion
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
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

		}
		#endregion

		protected void buttonOK_Click(object sender, System.EventArgs e)
		{
			rs.Name=txtResearchName.Text;
			rs.Content =txtResearchDescrip.Text;
			if(isShow.Checked)
			{
				rs.IsShow=true;
			}
			else
			{
				rs.IsShow=false;
			}
			// Type is 0 only when danxuan alone is checked; fuxuan checked, or neither checked,
			// gives 1.
			if(danxuan.Checked&&!fuxuan.Checked)
			{
				rs.Type=0;
			}
			else
			{
				rs.Type=1;
			}
			// JoinDate is set to the current time on updates as well as on inserts.
			rs.JoinDate=DateTime.Now;
			// rs.ID is 0 only for a record created new in InitRS, and that decides between Insert
			// and Update.
			if(rs.ID==0)
			{
				rs.Insert();
				Back();
			}
			else
			{
				rs.Update();
				Back();
			}
		}


	}
}
