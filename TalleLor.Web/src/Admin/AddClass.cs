/*
 * Admin page for creating and editing goods categories. A "type" query value of 0 builds the form
 * and 1 answers with a single value. In form mode, the first request fills the parent,
 * article-category, promotion and template lists from the Category for classID. It preselects each
 * list from that Category's saved values. When an "id" is given, the name and visibility are also
 * loaded. AddClasss_Click inserts one category per comma-separated name under the chosen parent,
 * or updates the edited one. It then reloads the top frame and redirects to the category list.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TalleLor.Components.Business;
using TalleLor.Components.Business.SkinConfig;
using TalleLor.Components.WebBase;
using TalleLor.Components.Utility;

namespace TalleLor.Web.Admin
{
	/// <summary>
	/// AddClass 的摘要说明。
	/// </summary>
	public class AddClass:CalveLiaAdminPage 
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox ClassName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.DropDownList ListClass;
		protected System.Web.UI.WebControls.DropDownList SPList;
		protected System.Web.UI.WebControls.RadioButtonList Hidden;
		protected System.Web.UI.WebControls.DropDownList TemplateClass;
		protected System.Web.UI.WebControls.DropDownList ArticleClassID;
		protected System.Web.UI.WebControls.Button AddClasss;

		/// <summary>
		/// Stays 0 when no "id" is given, which makes AddClasss_Click insert rather than update. It
		/// is set on every request, postbacks included, because the assignment sits outside the
		/// IsPostBack check.
		/// </summary>
		private int classID=0;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			switch ((int)TalleLor.Components.Utils.GetID(Request.QueryString["type"]))
			{
				case 0:
					if (Request.QueryString["id"] !=null) 
					{
						this.AddClasss.Text="修改类别";
						this.classID=Convert.ToInt32(Request.QueryString["id"]);
						// Posted controls keep their values on postback, so stored data is only
						// copied in on the first request.
						if (!IsPostBack)
						{
							LoadData();
						}
					}

					else if (!IsPostBack) Hidden.SelectedIndex=0;
					if (!IsPostBack)
					{
						// The Category built from classID supplies the ParentID, ArticleClassID,
						// SPID and TemplateClass that preselect each list.
						Category gc=new Category(classID);
						gc.GetListClass(this.ListClass,gc.GetClassesByTable(),gc.ParentID);

						TalleLor.Components.Business.NewsCategory AC=new TalleLor.Components.Business.NewsCategory(gc.ArticleClassID);
						AC.BinderDropDownList(this.ArticleClassID,AC.GetArticleClassForCompositor(),AC.ID,true);
						
						LoadSPList(gc);
						//加载类别模板
						LoadGoodsClassTemplate(gc);
						// Publishes the client IDs of ListClass and SPList so the page's
						// classChange handler can find both lists.
						Script();
					}
					break;

				case 1:
					ReData();
					break;
			}
		}

		
		private void Script()
		{
			ListClass.Attributes["onchange"]="classChange()";
			
			System.Text.StringBuilder strScript=new System.Text.StringBuilder();
			strScript.Append("<script language='javascript'>");
			strScript.Append("var listClass='"+this.ListClass.ClientID+"';");
			strScript.Append("var spList='"+this.SPList.ClientID+"';");
			
			strScript.Append("</script>");
			RegisterStartupScript("script",strScript.ToString());
		}

		private void ReData()
		{
			int ClassID=(int)TalleLor.Components.Utils.GetID(Request.QueryString["classID"]);
			Category cate=new Category(ClassID);
			
			// Only the SPID number is sent, because Response.End stops the rest of the page from
			// rendering.
			Response.Write(cate.SPID.ToString());
			Response.End();
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
			this.IsHaveAuth();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
		private void IsHaveAuth()
		{
			base.CheckAuth(TalleLor.Components.Business.AuthorityName.ManageClass);
		}

		protected void AddClasss_Click(object sender, System.EventArgs e)
		{
			// cl starts as the selected parent, so its Depth, ParentStr and ID are the parent's.
			// The lines below then turn it into the new child.
			Category cl = new Category(Convert.ToInt32(this.ListClass.SelectedValue));
			cl.ParentID = Convert.ToInt32(this.ListClass.SelectedValue);
			cl.ArticleClassID=Convert.ToInt32(this.ArticleClassID.SelectedValue);
			cl.Show=Convert.ToBoolean(Convert.ToInt32(this.Hidden.SelectedValue));
			cl.TemplateClass=this.TemplateClass.SelectedValue;
			cl.SPID = Convert.ToInt32(SPList.SelectedValue);
			if (classID==0)
			{
				if (Convert.ToInt32(this.ListClass.SelectedValue) != 0)
				{
					// Under a non-root parent the child goes one level deeper, and the parent's ID
					// is appended to the path. Example: parent ID 5 with ParentStr "0" joins to
					// "0,5", which GetParentStr trims to "5".
					cl.Depth = cl.Depth+1;
					cl.ParentStr = GetParentStr(cl.ParentStr+ ","+ cl.ID.ToString());
					cl.Child = 0;
				}
				// Full-width commas are normalised first, so "A，B" and "A,B" both give two names.
				// Blank entries such as the middle of "A,,B" are skipped. Every Insert reuses the
				// same cl, so all new categories share parent, depth and settings.
				string TmpStr=this.ClassName.Text.Replace("，",",");
				string[] strClass=TmpStr.Split(',');
				foreach(string Tid in strClass)
				{
					cl.Name=Tid;
					if (Tid.Trim()!="")
					cl.Insert();
				}

				ReFreshClassList();

				MessageBox.ShowConfirmRedirect(this,"类别添加成功，是否继续添加？","AdminClass.aspx");
			}
			else
			{
				Category cl2 = new Category(classID);
				cl2.Name = this.ClassName.Text.Trim();
				cl2.Show = Convert.ToBoolean(Convert.ToInt32(this.Hidden.SelectedValue));
				cl2.SPID = cl.SPID;
				cl2.TemplateClass = cl.TemplateClass;

				// The move is refused when the chosen parent is at the same depth as the edited
				// category or deeper. Picking the root (value 0) always passes. Example: a Depth 1
				// category cannot go under a Depth 2 parent.
				if (cl.Depth>=cl2.Depth && Convert.ToInt32(this.ListClass.SelectedValue) !=0)
				{
					MessageBox.Show(this,"类别不能归属到同级及下级分类");
				}
				else
				{
					ReFreshClassList();
					// Update is passed cl, the loaded parent carrying the chosen ArticleClassID,
					// SPID and template.
					cl2.Update(cl);
					MessageBox.ShowAndRedirect(this,"类别修改成功","AdminClass.aspx");
				}
			}
		}

		private void ReFreshClassList()
		{
			// Reloads the parent window's Top frame so its category list shows the change.
			Page.RegisterStartupScript("ReFreshClassList","<script>parent.Top.location = parent.Top.location;</script>");
		}

		private string GetParentStr(string pr)
		{
			// Callers always pass a path plus "," and an ID, so pr has the two characters
			// Substring needs. A leading "0," is dropped.
			if (pr.Substring(0,2)=="0,")
			{
				pr = pr.Substring(2);
			}
			return pr;
		}
		private void LoadData()
		{
			Category cl = new Category(classID);
			this.Hidden.SelectedIndex=(cl.Show)?0:1;
			this.ClassName.Text = cl.Name;
		}

		/// <summary>
		/// 加载类别模板
		/// </summary>
		/// <param name="gc"></param>
		private void LoadGoodsClassTemplate(Category gc)
		{
			GoodsClassTemplate gct=new GoodsClassTemplate();
			Dt=gct.GetGoodsClassTemplate();

			this.TemplateClass.DataSource=Dt;
			this.TemplateClass.DataTextField="templateName";
			this.TemplateClass.DataValueField="fileName";
			this.TemplateClass.DataBind();

			// Preselects the template whose fileName matches the category's saved TemplateClass.
			this.TemplateClass.SelectedValue=gc.TemplateClass;
		}
		private void LoadSPList(Category gc)
		{
			// The first entry, value "0", means no promotion and matches an SPID of 0.
			ListItem li = new ListItem("无","0");
			this.SPList.Items.Add(li);

			SalesPromotion sp = new SalesPromotion();
			DataTable dt = sp.GetSalesPromotions();

			if (dt != null)
			{
				DataView dt_View = dt.DefaultView;
				// Only promotions whose IsAllGoods is false are offered.
				dt_View.RowFilter = "IsAllGoods = false";

				foreach(DataRowView drv in dt_View)
				{
					li = new ListItem(drv["SPName"].ToString(),drv["SPID"].ToString());
					this.SPList.Items.Add(li);
				}
			}
			this.SPList.SelectedValue = gc.SPID.ToString();
		}
	}
}
