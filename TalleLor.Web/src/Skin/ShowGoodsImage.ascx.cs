/*
 * Skin control that binds a list of image URLs into whichever of GoodsImagesRepeater and
 * GoodsImagesDataList exists. The caller sets Images and PageName and then calls BinderData. Each
 * data item is rewritten to its small image URL and given client handlers numbered by the running
 * Index. An entry mapping imgs['imgN'] to the image's ClientID is appended to sb. After both
 * binds, sb is emitted as one script block that defines the imgs array. Index and sb are shared by
 * both handlers, so if both lists exist, numbering continues from the repeater into the data list.
 */
using System;
using System.Text;
using System.Web.UI.WebControls;
using TalleLor.Components;
using TalleLor.Components.Business;
using TalleLor.Controls;
using TalleLor.Components.WebBase;

namespace TalleLor.Web.Skin
{
	public class ShowGoodsImage : CalveLiaControl
	{	
		bool isBigImage;
		Product g;

			protected System.Web.UI.WebControls.DataList GoodsImagesDataList;
			protected System.Web.UI.WebControls.Repeater GoodsImagesRepeater;
		protected System.Web.UI.WebControls.Literal GoodsImages;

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

		public bool IsBigImage
		{
			get{return isBigImage;}
			set{isBigImage = value;}
		}

		public string[] Images
		{
			get{return images;}
			set{images = value;}
		}

		public GoodsImagePageName PageName
		{
			get{return pageName;}
			set{pageName = value;}
		}

		public void BinderData()
		{
			
			// A fresh empty Product serves only to call GetSmallImgUrlForControl on each URL.
			g = new Product();
			
			if(this.GoodsImagesRepeater != null)
			{
				// Each handler is attached before its bind so it fires during BinderRepeater.
				this.GoodsImagesRepeater.ItemDataBound += new RepeaterItemEventHandler(GoodsImagesRepeater_ItemDataBound);
			}
			base.BinderRepeater(GoodsImagesRepeater, images);

			if(this.GoodsImagesDataList != null)
			{
				this.GoodsImagesDataList.ItemDataBound += new DataListItemEventHandler(GoodsImagesDataList_ItemDataBound);
			}
			base.BinderRepeater(this.GoodsImagesDataList, images);

			// This is registered after both binds, so sb already holds every item's entry. The key
			// "imgs" allows one such block per page.
			this.Page.RegisterClientScriptBlock("imgs","<script>var imgs = new Array();"+sb.ToString()+"</script>");
		}

			private void GoodsImagesRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
			{
				// Only Item and AlternatingItem rows carry URLs. Header, footer and separator rows
				// neither add entries nor advance Index.
				if(e.Item.ItemType == ListItemType.AlternatingItem | e.Item.ItemType == ListItemType.Item)
				{
					string OriImgUrl = e.Item.DataItem.ToString();
					
					Image img = (Image)e.Item.FindControl("GoodsImage");

					// With Index 2 this appends imgs['img2'] set to this image's ClientID, letting
					// client script map a number to a rendered element.
					sb.Append("imgs['img" + this.Index + "'] = '" + img.ClientID + "';"); 
					
					if(img != null)
					{
						img.ImageUrl = g.GetSmallImgUrlForControl(OriImgUrl);

						// On ShowGoodsPage a click calls showBigImage in the same window. On
						// GoodsImagePage the click and hover handlers call functions on the parent
						// window, passing their own window, and the inImgList attribute is added.
						// Any other PageName leaves the image without handlers.
						switch(pageName)
						{
							case GoodsImagePageName.ShowGoodsPage:
								img.Attributes["onclick"] = "showBigImage(" + this.Index + ")";
								break;
							case GoodsImagePageName.GoodsImagePage:
								img.Attributes["onclick"] = "parent.showBigImageForGoodsImagePage(" + this.Index + ",window)";
								
								img.Attributes["onmouseover"] = "parent.imageOver(" 
									+ this.Index + ",window)";
								img.Attributes["onmouseout"] = "parent.imageOut(" 
									+ this.Index + ",window)";
								img.Attributes["inImgList"] = "true";
								break;
						}
					}
					
					// Index starts at 0 and advances once per data item, so three images get 0, 1
					// and 2 in bind order.
					this.Index += 1;
				}
			}

			/// <summary>
			/// This mirrors the repeater handler for DataList items and shares the same Index and
			/// sb.
			/// </summary>
			private void GoodsImagesDataList_ItemDataBound(object sender, DataListItemEventArgs e)
			{
				if(e.Item.ItemType == ListItemType.AlternatingItem | e.Item.ItemType == ListItemType.Item)
				{
					string OriImgUrl = e.Item.DataItem.ToString();
					
					Image img = (Image)e.Item.FindControl("GoodsImage");

					sb.Append("imgs['img" + this.Index + "'] = '" + img.ClientID + "';"); 
					
					if(img != null)
					{
						img.ImageUrl = g.GetSmallImgUrlForControl(OriImgUrl);

						switch(pageName)
						{
							case GoodsImagePageName.ShowGoodsPage:
								img.Attributes["onclick"] = "showBigImage(" + this.Index + ")";
								break;
							case GoodsImagePageName.GoodsImagePage:
								img.Attributes["onclick"] = "parent.showBigImageForGoodsImagePage(" + this.Index + ",window)";
								
								img.Attributes["onmouseover"] = "parent.imageOver(" 
									+ this.Index + ",window)";
								img.Attributes["onmouseout"] = "parent.imageOut(" 
									+ this.Index + ",window)";
								img.Attributes["inImgList"] = "true";
								break;
						}
					}
					
					this.Index += 1;
				}
			}

		string[] images = null;
		/// <summary>
		/// With no PageName set, images get the ShowGoodsPage click handler.
		/// </summary>
		GoodsImagePageName pageName = GoodsImagePageName.ShowGoodsPage;
		int Index = 0;
		StringBuilder sb = new StringBuilder();
	}
}
