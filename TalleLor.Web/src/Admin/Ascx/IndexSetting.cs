/*
 * Edits the home page settings held by IndexConfig: the title, the meta description and keywords,
 * and five counts. The first view copies the stored values into the inputs. IndexSave_Click reads
 * them all back, converts the counts to integers, saves through Update and shows a confirmation
 * box. Every request attaches a key-down handler to the count fields.
 */
namespace TalleLor.Web.Admin.Ascx
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class IndexSetting : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlInputText IndexTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RIndexTitle;
		protected System.Web.UI.HtmlControls.HtmlTextArea IndexMeta;
		protected System.Web.UI.WebControls.RequiredFieldValidator RIndexMeta;
		protected System.Web.UI.HtmlControls.HtmlTextArea IndexMetaKeywords;
		protected System.Web.UI.WebControls.RequiredFieldValidator RIndexMetaKeyword;
		protected System.Web.UI.HtmlControls.HtmlInputText BulletinCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RBulletinCount;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputText RecommendGoodsCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RRecommendGoodsCount;
		protected System.Web.UI.WebControls.RangeValidator RgRecommendGoods;
		protected System.Web.UI.HtmlControls.HtmlInputText RecentGoodsCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RRecentGoodsCount;
		protected System.Web.UI.WebControls.RangeValidator RgRecentGoods;
		protected System.Web.UI.HtmlControls.HtmlInputText HotGoodsCount;
		protected System.Web.UI.WebControls.RequiredFieldValidator RHotGoodsCount;
		protected System.Web.UI.WebControls.RangeValidator RgHotGoods;
		protected System.Web.UI.HtmlControls.HtmlInputText SearchCountPerPage;
		protected System.Web.UI.WebControls.RequiredFieldValidator RSearchCountPerPage;
		protected System.Web.UI.WebControls.RangeValidator RgSearchGoods;
		protected System.Web.UI.WebControls.Button IndexSave;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			InitScript();
			// Values are loaded only on first view, so a postback keeps what the user typed.
			if (!IsPostBack) 
			{
				InitData();
			}
		}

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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
		
		}
		#endregion

		private void InitScript()
		{
			// Each count box calls the client-side InputNum on key down; a false return cancels
			// the key press.
			BulletinCount.Attributes.Add("onkeydown","return InputNum()");
			RecommendGoodsCount.Attributes.Add("onkeydown","return InputNum()");
			RecentGoodsCount.Attributes.Add("onkeydown","return InputNum()");
			HotGoodsCount.Attributes.Add("onkeydown","return InputNum()");
			SearchCountPerPage.Attributes.Add("onkeydown","return InputNum()");

		}

		private void InitData()
		{
			// Each stored count is shown as its decimal text, which IndexSave_Click parses back
			// with Convert.ToInt32.
			TalleLor.Components.Configs.IndexConfig config = new TalleLor.Components.Configs.IndexConfig();

			BulletinCount.Value = config.BulletinCount.ToString();
			RecommendGoodsCount.Value = config.RecommendGoodsCount.ToString();
			RecentGoodsCount.Value = config.RecentGoodsCount.ToString();
			HotGoodsCount.Value = config.HotGoodsCount.ToString();
			SearchCountPerPage.Value = config.SearchCountPerPage.ToString();
			IndexTitle.Value = config.IndexTitle;
			IndexMeta.Value = config.IndexMeta;
			IndexMetaKeywords.Value = config.IndexMetaKeywords;


		}

		protected void IndexSave_Click(object sender, System.EventArgs e)
		{

			// Every setting shown on the form is assigned from its input before Update, so the
			// stored values are replaced as a set.
			TalleLor.Components.Configs.IndexConfig config = new TalleLor.Components.Configs.IndexConfig();

			config.IndexTitle = IndexTitle.Value;
			config.IndexMeta = IndexMeta.Value;
			config.IndexMetaKeywords = IndexMetaKeywords.Value;
			// Convert.ToInt32 throws FormatException on empty or non-numeric text, so these lines
			// need each count box to hold a whole number.
			config.BulletinCount = Convert.ToInt32(BulletinCount.Value);
			config.RecommendGoodsCount = Convert.ToInt32(RecommendGoodsCount.Value);
			config.RecentGoodsCount = Convert.ToInt32(RecentGoodsCount.Value);
			config.HotGoodsCount = Convert.ToInt32(HotGoodsCount.Value);
			config.SearchCountPerPage = Convert.ToInt32(SearchCountPerPage.Value);

			config.Update();

			// The confirmation appears after Update returns, and the page stays on the settings
			// form.
			TalleLor.Components.Utility.MessageBox.Show(this.Page,"保存成功！");
		}
	}
}
