/*
 * Lists goods providers in a grid and answers two script polling actions chosen by the ac query
 * value. "unencryptall" calls GoodsProvider.UnEncryptAllBack, and "getindex" reports and clears
 * the static UnEncryptIndex and UnEncryptCount. Either way the grid is then bound from the lazily
 * loaded DataSource, and a GoodsProviderNoKeyExcpetion sends the user to GoodsProvider.aspx?op=3.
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
	
	public class GoodsProviderKeyChange2 : System.Web.UI.UserControl {
		protected TextBox key;
		protected RequiredFieldValidator Requiredfieldvalidator1;
		protected Button save;
		protected Literal result;
		private DataTable dataSource;
		private GoodsProvider gp;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.DataGrid providerList;
		protected void Page_Load(object sender, EventArgs e) {
			string ac = Request.QueryString["ac"];
			switch (ac) {
				case "unencryptall":
					unencryptall();
					Utils.Write("this.start = 1;");
					break;
				case "getindex":
					int index = GoodsProvider.UnEncryptIndex;
					int count = GoodsProvider.UnEncryptCount;
					// Both counters are zeroed after being read, so each getindex call reports
					// only what built up since the previous one.
					GoodsProvider.UnEncryptCount = 0;
					GoodsProvider.UnEncryptIndex = 0;
					Utils.Write("this.count = " + index + ";" + "this.index =" + count + " ;");
					break;
			}

			// Binding triggers the DataSource load, which is the step the catch below covers.
			try {
				providerList.DataSource = DataSource;
				providerList.DataBind();
			}

			catch( GoodsProviderNoKeyExcpetion ) {
				Response.Redirect("GoodsProvider.aspx?op=3");
			}

		}

		private void unencryptall() {
			GoodsProvider.UnEncryptAllBack();
		}

		private DataTable DataSource {
			get {
				// Loaded once per request; a null result becomes an empty table, so binding always
				// gets a source.
				if (dataSource == null) {
					gp =new GoodsProvider();
					dataSource = gp.GetGoodsProviders();
					if (dataSource == null) dataSource = new DataTable();
				}
				return dataSource;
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
			providerList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(providerList_ItemDataBound);
		}
		#endregion


		#region
		private void providerList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			// Only data rows are rewritten; the header and footer keep their text.
			if( e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item ) {

				GoodsProvider g = new GoodsProvider(((DataRowView)e.Item.DataItem).Row,1);

				e.Item.Cells[0].Text = HttpUtility.HtmlEncode(g.RealName);

				// "&nbsp;" is what the grid renders for an empty bound value, so such cells show "
				// - "; any other cell gets the HTML-encoded value from the GoodsProvider built
				// from the row.
				if ( e.Item.Cells[1].Text == "&nbsp;" ) {
					e.Item.Cells[1].Text = " - ";
				}
				else {
					e.Item.Cells[1].Text = HttpUtility.HtmlEncode(g.Tel);
				}
				if( e.Item.Cells[2].Text == "&nbsp;") e.Item.Cells[2].Text = " - " ; else e.Item.Cells[2].Text = HttpUtility.HtmlEncode(g.QQ);
				if( e.Item.Cells[3].Text == "&nbsp;") e.Item.Cells[3].Text = " - " ; else e.Item.Cells[3].Text = HttpUtility.HtmlEncode(g.MSN);
				if( e.Item.Cells[4].Text == "&nbsp;") e.Item.Cells[4].Text = " - " ; else e.Item.Cells[4].Text = HttpUtility.HtmlEncode(g.EMail);
				if( e.Item.Cells[5].Text == "&nbsp;") e.Item.Cells[5].Text = " - " ; else e.Item.Cells[5].Text = HttpUtility.HtmlEncode(g.HomePage);

			}

		}
		#endregion

	}
}
