/*
 * Shows one advertisement, loaded by AdID when it is nonzero and otherwise by Flag; with both
 * unset it throws. The link is shown only for an enabled, error-free ad whose mode is PopGoods.
 * ADType 0 shows the image, and any other type shows Content as text.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using TalleLor.Components.WebBase;
using TalleLor.Components.Business;

namespace TalleLor.Web.Skin
{
	/// <summary>
	/// Asd 广告控件的摘要说明。
	/// </summary>
	public class Asd : CalveLiaControl
	{
		protected System.Web.UI.WebControls.HyperLink CustomLink;
		protected System.Web.UI.WebControls.Image CustomImage;
		protected System.Web.UI.WebControls.Literal CustomLiteral;
		protected TalleLor.Components.Business.Advertisement ad;

		private int adID = 0;
		public int AdID
		{
			get{return adID;}
			set{adID = value;}
		}

		private string flag = "";
		public string Flag
		{
			get{return flag;}
			set{flag = value;}
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Hiding the link first means every other outcome (a disabled ad, an error or another
			// mode) renders no link.
			CustomLink.Visible = false;
			if(AdID == 0)
			{
				if(Flag=="")
				{
					throw new Exception("广告控件需要您设置AdID(广告ID)或Flag(引用标记)");
				}
				ad = new Advertisement(Flag);
			}
			else
			{
				ad = new Advertisement(AdID);
			}
			if(ad.Enabled&& ! ad.HaveError)
			{
				if (ad.ADMode==(int)MyEnums.ADMode.PopGoods)
				{
					CustomLink.Visible = true;
					if (ad.ADType==0)
					{
						CustomImage.Visible	= true;
						CustomLiteral.Visible = false;
						// The stored image path gets the "../../" prefix. The link opens in a new
						// window with the ad title as its tooltip.
						CustomImage.ImageUrl = "../../" +ad.ImgUrl;
					}
					else
					{
						CustomImage.Visible	= false;
						CustomLiteral.Visible = true;
						CustomLiteral.Text	= ad.Content;
					}
					CustomLink.NavigateUrl	= ad.LinkUrl;
					CustomLink.ToolTip		= ad.Title;
					CustomLink.Target		= "_blank";
				}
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
	}
}
