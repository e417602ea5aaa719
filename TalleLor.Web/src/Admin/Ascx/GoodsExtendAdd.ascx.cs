/*
 * Admin form to create, edit or delete one product extension attribute. InitGE runs on every
 * request: it loads the ProductExtend from the id query value, handles a delete request and
 * registers client ids. On first load the category checkboxes are bound, and then InitAttribute
 * marks the saved ones. submit_Click copies the form back into the same object, inserts or updates
 * it by ID and redirects to the list.
 */
namespace TalleLor.Web.Admin.Ascx {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using TalleLor.Components;
	using TalleLor.Components.Business;
	using TalleLor.Components.Utility;

	public class GoodsExtendAdd : System.Web.UI.UserControl {
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected TextBox name;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected CheckBox isUserOperate;
		protected CheckBoxList goodsClass;
		protected RadioButton searchTrue;
		protected RadioButton searchFalse;
		protected RadioButtonList valueMode;
		protected RadioButton singleLine;
		protected RadioButton multiLine;
		protected TextBox values;
		protected TextBox explan;
		protected Button submit;
		private ProductExtend ge;
		protected void Page_Load(object sender, EventArgs e) {
			InitGE();
			if(!IsPostBack) {
				// Binding must come first so that InitAttribute has items to select.
				InitGClassCheckBox();
				InitAttribute();
			}

		}
		/// <summary>
		/// 初始化类别CheckBox
		/// </summary>
		private void InitGClassCheckBox() {
			Category gc = new Category();
			DataTable dt = gc.GetChildClass(0,0,true);
			goodsClass.DataTextField = "ClassName";
			goodsClass.DataValueField = "ClassID";
			goodsClass.DataSource = dt;
			goodsClass.DataBind();
		}
		/// <summary>
		/// 初始化GE
		/// </summary>
		private void InitGE() {
			int id = Utils.GetID(Request.QueryString["id"]);
			if (id == 0) {
				ge = new ProductExtend();
			}
			else {
				submit.Text = "保存";
				ge = new ProductExtend(id);
				// With ty=1 the record is deleted and Response.Redirect ends the request, so the
				// form is never filled.
				if( Request.QueryString["ty"] == "1" ) {
					ge.Delete();
					Back();
				}
			}

			Page.RegisterStartupScript("names","<script>var con = new Array();con['" + valueMode.ID + "'] = '" + valueMode.ClientID + "';con['searchTrue']='" + searchTrue.ClientID + "';con['searchFalse']='" + searchFalse.ClientID + "';con['multiLine'] = '" + multiLine.ClientID + "';con['singleLine'] = '"+ singleLine.ClientID +"';var isUserOperate='"+ isUserOperate.ClientID +"';</script>");
		}
		private void Back() {
			Response.Redirect("GoodsExtend.aspx");
		}
		/// <summary>
		/// 初始化属性
		/// </summary>
		private void InitAttribute() {
			isUserOperate.Checked = ge.IsUserOperate;
			//类别
			int[] gc = ge.GoodsClassIDs;
			for( int i = 0; i < goodsClass.Items.Count;i++ ) {
				// Each list item is compared as text with every saved class id; a checkbox with no
				// match keeps its default state.
				for( int j = 0; j < gc.Length;j++ ) {
					if( goodsClass.Items[i].Value == gc[j].ToString() ) {
						goodsClass.Items[i].Selected = true;
					}
				}
			}

			string[] valueModeString = ProductExtend.ValueModeForStrings;
			valueMode.SelectedIndex = -1;
			valueMode.Items.Clear();
			int tvp = (int)ge.ValueMode;
			// Item values and positions are indexes into ValueModeForStrings, and submit_Click
			// casts SelectedIndex back to ExtendValueMode, so that array must follow the enum's
			// numbering.
			for(int i=0;i<valueModeString.Length;i++) {
				ListItem li = new ListItem(valueModeString[i],i.ToString());
				if(i == tvp) li.Selected = true;
				valueMode.Items.Add(li);
			}

			explan.Text = ge.Backup;
			name.Text = ge.Name;
			// Stored values are separated by SplitForValue; each one is shown on its own line and
			// joined back the same way on save.
			values.Text = ge.Values.Replace(ProductExtend.SplitForValue,'\n');

			if(ge.SearchEnabled) {
				searchTrue.Checked = true;
				searchFalse.Checked = false;
			}
			else {
				searchTrue.Checked = false;
				searchFalse.Checked = true;
			}

			if( ge.TextBoxLine == 0 ) {
				singleLine.Checked = true;
				multiLine.Checked = false;
			}
			else {
				singleLine.Checked = false;
				multiLine.Checked = true;
			}


		}

		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {    
			explan.TextChanged += new System.EventHandler(explan_TextChanged);
			submit.Click += new System.EventHandler(submit_Click);
		}
		#endregion

		private void submit_Click(object sender, System.EventArgs e) {
			ge.Name = name.Text.Trim();
			ge.IsUserOperate = isUserOperate.Checked;
			//获得类别
			string classs = "";
			for(int i=0;i<goodsClass.Items.Count;i++) {
				if(goodsClass.Items[i].Selected) {
					// Selected ids are joined with '|', e.g. 3 and 7 give "3|7|" and then "3|7";
					// with none selected the string stays empty.
					classs += goodsClass.Items[i].Value + "|";
				}
			}
			if(classs.Length > 0) {
				classs = classs.Substring(0,classs.Length-1);
			}
			ge.GoodsClassIdStr = classs;
			
			ge.ValueMode = (ExtendValueMode)valueMode.SelectedIndex;
			ge.Values = values.Text.Replace('\n',ProductExtend.SplitForValue).Trim();
			// 0 means single line, and any other state gives 1.
			ge.TextBoxLine = singleLine.Checked ? 0 : 1;
			ge.Backup = explan.Text.Trim();
			ge.SearchEnabled = searchTrue.Checked ? true : false;

			if(ge.ID == 0) {
				ge.Insert();
			}
			else {
				ge.Update();
			}
			Back();
		}
		private void explan_TextChanged(object sender, System.EventArgs e) {
		
		}
	}
}
