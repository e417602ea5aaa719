/*
 * Answers script requests from the provider key-change flow. ac=encryptall runs
 * GoodsProvider.EncryptAllBack and replies with a start flag, and ac=getindex reports the two
 * static progress counters. Any other ac value writes nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Business;

namespace TalleLor.Web.Admin.Ascx
{
	using GoodsProvider = TalleLor.Components.Business.GoodsProvider;
	/// <summary>
	///		GoodsProviderKeyChange3 的摘要说明。
	/// </summary>
	public class GoodsProviderKeyChange3 : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			switch(Request.QueryString["ac"])
			{
				case "encryptall":
					this.encryptall();
					Utils.Write("this.start = 1;");
					break;
				case "getindex":
					int count = GoodsProvider.EncryptIndex;
					int index = GoodsProvider.EncryptCount;
					// Both static counters are reset to zero after being read, so each getindex
					// reply reports only the values set since the previous reply.
					GoodsProvider.EncryptCount = 0;
					GoodsProvider.EncryptIndex = 0;
					Utils.Write("this.count = "+count.ToString()+";this.index ="+index.ToString()+" ;" );
					break;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			

		}
		#endregion

		private void encryptall()
		{
			GoodsProvider.EncryptAllBack();
		}
	}
}
