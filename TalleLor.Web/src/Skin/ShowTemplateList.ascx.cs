/*
 * Lists the available skins as links that switch the site to each one. Page_Load first works out a
 * count with GetSkinLength, from SkinLength and the number of configured texts or images, capped
 * at the number of TemplateClass.ShowedSkins. InitData then binds that many leading skins to the
 * SkinList repeater. For each bound item, SkinList_ItemDataBound uses the shared index to pick the
 * matching entry from the pipe-separated Images, Texts and Titles lists. It falls back to the
 * skin's Alias when no usable entry exists, and points the link at the skin-switch URL.
 */
namespace TalleLor.Web.Skin
{
	using System;
	using System.Web.UI.WebControls;
	using TalleLor.Components;
	using TalleLor.Components.WebBase;
	using TalleLor.Components.Business;

	/// <summary>
	///		ShowTemplateList 的摘要说明。
	/// </summary>
	public class ShowTemplateList : CalveLiaControl
	{
		protected System.Web.UI.WebControls.Repeater SkinList;
		
		/// <summary>
		/// Requested number of skins; 0 means the count is taken from the configured texts or
		/// images.
		/// </summary>
		private int skinLength=0;
		private string[] titles;
		/// <summary>
		/// Chooses whether links show images or text; the default is text.
		/// </summary>
		private SkinLinkType	skinType=SkinLinkType.Text;
		private string[] skinImages;
		private string[] skinTexts;

		/// <summary>
		/// Computed by GetSkinLength on each load and used to size the bound array.
		/// </summary>
		private int realSkinLength=0;
		/// <summary>
		/// Position into skinImages, skinTexts and titles for the item being bound; it is reset in
		/// InitData and advances once per item that has a SkinItem link.
		/// </summary>
		private int index=0;
	
		public int SkinLength 
		{
			get 
			{
				return skinLength;
			}
			set 
			{
				// The value goes through Utils.GetID and is then converted to int before being
				// stored.
				skinLength=Convert.ToInt32(Utils.GetID(value));
			}
		}
		
		/// <summary>
		/// The getter joins the entries back with "|"; an unset list reads as "".
		/// </summary>
		public string Titles
		{
			get 
			{
				if(titles!=null)
				{
					return String.Join("|",titles);
				}
				else 
				{
					return "";
				}
			}
			set 
			{
				if(value!=null)
				{
					// The string is split only when "|" appears after the first character, so "|a"
					// is kept as one entry. A null value leaves the previous list unchanged.
					if(value.IndexOf("|")>0)
					{
						titles=value.Split(new char[]{'|'});
					}
					else 
					{
						titles=new string[]{value};
					}
				}
				
			}
		}
		public SkinLinkType SkinType
		{
			get 
			{
				return skinType;
			}
			set 
			{
				skinType=value;
			}
		}

		/// <summary>
		/// Same split and join rules as Titles, applied to the link texts.
		/// </summary>
		public string Texts
		{
			get 
			{
				if(skinTexts!=null)
				{
					return String.Join("|",skinTexts);
				}
				else 
				{
					return "";
				}
			}
			set 
			{
				if(value!=null)
				{
					if(value.IndexOf("|")>0)
					{
						skinTexts=value.Split(new char[]{'|'});
					}
					else 
					{
						skinTexts=new string[]{value};
					}
				}
				
			}
		}
		
		/// <summary>
		/// Same split and join rules as Titles, applied to the image URLs.
		/// </summary>
		public string Images
		{
			get 
			{
				if(skinImages!=null)
				{
					return String.Join("|",skinImages);
				}
				else 
				{
					return "";
				}
			}
			set 
			{
				if(value.IndexOf("|")>0)
				{
					
					skinImages=value.Split(new char[]{'|'});
				}
				else 
				{
					skinImages=new string[]{value};
				}
			}

		}

		/// <summary>
		/// Counts image entries only in Image mode; in every other mode it returns 0. Example:
		/// "a.gif|b.gif" counts 2, and an empty string counts 0.
		/// </summary>
		private int getImageMaxCount()
		{
			if(SkinType==SkinLinkType.Image)
			{
				if(Images.Length==0&&Images.IndexOf("|")<0)
				{
					return 0;
				}
				else 
				{
					return Images.Split(new char[]{'|'}).Length;
				}
			}
			else 
			{
				return 0;
			}

		}
		/// <summary>
		/// Counts text entries only in Text mode; otherwise it returns 0.
		/// </summary>
		private int getTextMaxCount()
		{
			if(SkinType==SkinLinkType.Text)
			{
				if(Texts.Length==0&&Texts.IndexOf("|")<0)
				{
					return 0;
				}
				else 
				{
					return Texts.Split(new char[]{'|'}).Length;
				}
			}
			else 
			{
				return 0;
			}

		}
		
		/// <summary>
		/// Example: SkinLength 0 with 3 texts gives 3; SkinLength 5 in Text mode with 3 texts gives
		/// 5. Either result is then capped at ShowedSkins.Length, so 5 becomes 4 when only 4 skins
		/// exist. With SkinLength 0 and no entries, nothing is shown.
		/// </summary>
		private int GetSkinLength()
		{
			int textMaxCount=getTextMaxCount();
			int imageMaxCount=getImageMaxCount();
			
			int realLength;
			if(SkinLength==0)
			{
				realLength=textMaxCount>imageMaxCount?textMaxCount:imageMaxCount;
			}
			else 
			{
				if(SkinType==SkinLinkType.Image)
				{
					realLength=SkinLength>imageMaxCount?SkinLength:imageMaxCount;
				}
				else 
				{
					realLength=SkinLength>textMaxCount?SkinLength:textMaxCount;
				}
			}

			int allLength=TemplateClass.ShowedSkins.Length;
			if(realLength>allLength)
			{
				realLength=allLength;
			}

			return realLength;
		}

		/// <summary>
		/// The leading skins are copied in order, so entry i of Texts, Images and Titles belongs to
		/// ShowedSkins[i].
		/// </summary>
		private void InitData()
		{
		    // Reset before DataBind so the first bound item reads entry 0.
		    index = 0;
			TemplateClass[] templates=new TemplateClass[realSkinLength];
			if(templates==null)
			{
				this.Visible=false;
			}
			for(int i=0;i<realSkinLength;i++)
			{
				templates[i] = TemplateClass.ShowedSkins[i];
			}
			SkinList.DataSource=templates;
			SkinList.DataBind();
		}
		
		/// <summary>
		/// realSkinLength must be computed before InitData because the bound array is sized from
		/// it.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            realSkinLength = GetSkinLength();
			InitData();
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
			this.SkinList.ItemDataBound += new System.Web.UI.WebControls.RepeaterItemEventHandler(this.SkinList_ItemDataBound);

		}
		#endregion

		/// <summary>
		/// Image mode shows the image entry and uses the title, if there is one, as tooltip and alt
		/// text. Text mode shows the text entry, with the title or the text itself as tooltip. A
		/// missing or empty entry, or an unset list, shows the skin's Alias instead.
		/// </summary>
		private void SkinList_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				
				TemplateClass template=(TemplateClass)e.Item.DataItem;
				
				HyperLink skinItem=(HyperLink)e.Item.FindControl("SkinItem");
				
				if(skinItem!=null)
				{	
					if(SkinType == SkinLinkType.Image && skinImages!=null)
					{
						Image skinImage=(Image)e.Item.FindControl("SkinImage");
						if(skinImage!=null && skinImages.Length-1>=index && skinImages[index]!="")
						{
							skinImage.Visible=true;
							skinImage.ImageUrl=skinImages[index].ToString();
							
							if(titles!=null && titles.Length-1>=index && titles[index].ToString()!="")
							{
								skinItem.ToolTip = titles[index].ToString();
								skinImage.AlternateText = titles[index].ToString();
							}
							else 
							{
								// With no title for this position, the tooltip becomes the whole
								// joined Titles string, for example "Red|Blue".
								skinItem.ToolTip = Titles;
							}
						}
						else 
						{
							skinItem.Text=template.Alias.ToString();
							skinItem.ToolTip=template.Alias.ToString();
						}
					}
					else 
					{
						if(SkinType==SkinLinkType.Text && skinTexts!=null)
						{
							if(skinTexts.Length-1>=index && skinTexts[index]!="")
							{
								skinItem.Text=skinTexts[index].ToString();
								if(titles!=null && titles.Length-1>=index && titles[index].ToString()!="")
								{
									skinItem.ToolTip = titles[index].ToString();
								}
								else 
								{
									skinItem.ToolTip=skinTexts[index].ToString();
								}
							}
							else 
							{
								skinItem.ToolTip=template.Alias.ToString();
								skinItem.Text=template.Alias.ToString();
							}
						}
						else 
						{
							skinItem.Text=template.Alias.ToString();
							skinItem.ToolTip=template.Alias.ToString();
						}
					}
					
					
					// The link is built by UrlLink.GetSwitchSkin from the skin name and the
					// current file path, prefixed with "../../".
					skinItem.NavigateUrl="../../"+UrlLink.GetSwitchSkin(template.Name.ToString(),Request.FilePath);
					// Advanced only when a SkinItem link exists, so items without one do not use
					// up a text, image or title entry.
					index++;
				}
					
			}
		}
	}
}
