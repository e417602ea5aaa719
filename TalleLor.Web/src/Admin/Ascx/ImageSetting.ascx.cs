/*
 * Admin settings panel for uploaded goods photos: thumbnail size and fill color, watermark on or
 * off, watermark type, text, image, position, font, color and transparency, plus the
 * rename-uploads flag. InitScript runs on every load to give the client scripts the generated IDs
 * of the controls they toggle. InitData fills everything from a WaterMarkConfig and the current
 * site Config, on the first load only. ImageSave_Click writes both back and can start thumbnail
 * regeneration for a chosen directory on a separate thread.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalleLor.Components;
using TalleLor.Components.Utility;
using TalleLor.Components.Business;
using TalleLor.Components.Configs;


namespace TalleLor.Web.Admin.Ascx
{
	using Config = TalleLor.Components.Business.Config;
	/// <summary>
	///		ImageSetting 的摘要说明。
	/// </summary>
	public class ImageSetting : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.RadioButtonList reNameUploadFile;
		protected System.Web.UI.HtmlControls.HtmlInputText GoodsPhotoWidth;
		protected System.Web.UI.WebControls.RequiredFieldValidator RGoodsPhotoWidth;
		protected System.Web.UI.WebControls.RangeValidator RgGoodsPhotoWidth;
		protected System.Web.UI.HtmlControls.HtmlInputText GoodsPhotoHeight;
		protected System.Web.UI.WebControls.RequiredFieldValidator RGoodsPhotoHeight;
		protected System.Web.UI.WebControls.RangeValidator RgGoodsPhotoHeight;
		protected System.Web.UI.WebControls.CheckBox IsFillPhoto;
		protected System.Web.UI.WebControls.TextBox photoFillColor;
		protected System.Web.UI.WebControls.CheckBox isReGetImage;
		protected System.Web.UI.WebControls.DropDownList dirs;
		protected System.Web.UI.WebControls.RadioButtonList WaterMark;
		protected System.Web.UI.WebControls.DropDownList WaterType;
		protected System.Web.UI.WebControls.DropDownList Transparence;
		protected System.Web.UI.WebControls.TextBox Water;
		protected System.Web.UI.WebControls.TextBox textColor;
		protected System.Web.UI.WebControls.TextBox textFont;
		protected System.Web.UI.WebControls.TextBox textSize;
		protected System.Web.UI.WebControls.TextBox WaterImage;
		protected System.Web.UI.HtmlControls.HtmlInputButton UpWaterImage;
		protected System.Web.UI.WebControls.DropDownList WaterPosition;
		protected System.Web.UI.WebControls.Literal Message;
		protected System.Web.UI.WebControls.Button ImageSave;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			InitScript();
			if(!IsPostBack)
			{
				InitData();
			}
		}

		#region 页面初始化函数

		/// <summary>
		/// 初始化页面脚本
		/// </summary>
		private void InitScript()
		{
			// These client handlers show or hide the watermark, fill-color and image-path fields,
			// and they find those controls through the con array built below.
			WaterMark.Attributes["onclick"]="switchWater()";
			IsFillPhoto.Attributes["onclick"]="ShowFillColor()";
			isReGetImage.Attributes["onclick"]="ShowImagePath()";
			// Server control IDs differ from client IDs inside a user control, so each ClientID is
			// published under a fixed key in the con script array.
			System.Text.StringBuilder sc=new System.Text.StringBuilder("<script>var con = Array();");
			sc.Append("con['"+this.WaterImage.ID+"'] = '"+WaterImage.ClientID+"';");
			sc.Append("con['Water'] = \""+Water.ClientID+"\";");
			sc.Append("con['WaterImage'] = \""+WaterImage.ClientID+"\";");
			sc.Append("con['WaterType'] = \""+WaterType.ClientID+"\";");
			sc.Append("con['WaterPosition'] = \""+WaterPosition.ClientID+"\";");
			sc.Append("con['WaterMark'] = \""+WaterMark.ClientID+"\";");
			sc.Append("con['UpWaterImage'] = \""+UpWaterImage.ClientID+"\";");
			sc.Append("con['textSize'] = \""+textSize.ClientID+"\";");
			sc.Append("con['textFont'] = \""+textFont.ClientID+"\";");
			sc.Append("con['textColor'] = \""+textColor.ClientID+"\";");
			sc.Append("con['Transparence'] = \""+Transparence.ClientID+"\";");
			sc.Append("con['isFillPhoto'] = \""+IsFillPhoto.ClientID+"\";");
			sc.Append("con['photoFillColor'] = \""+photoFillColor.ClientID+"\";");
			sc.Append("con['isReGetImage'] =  \""+isReGetImage.ClientID+"\";");

			sc.Append("</script>");
			// Registered under the key con, so the block is emitted once per page even if
			// registered again.
			this.Page.RegisterClientScriptBlock("con",sc.ToString());
			this.GoodsPhotoHeight.Attributes.Add("onkeydown","return InputNum()");
			this.GoodsPhotoWidth.Attributes.Add("onkeydown","return InputNum()");
		}

		/// <summary>
		/// 初始化页面数据
		/// </summary>
		private void InitData()
		{
			WaterMarkConfig wmc=new WaterMarkConfig();
			if(wmc.IsOpenWaterMark)
			{
				WaterMark.SelectedValue="1";
				// A text watermark maps to list value 1 and an image watermark to 0;
				// ImageSave_Click uses the same mapping in reverse.
				WaterType.SelectedValue=wmc.WaterType==TalleLor.Components.Configs.WaterType.文字水印?"1":"0";
				WaterType.Visible=true;
				WaterPosition.Visible=true;
				if(wmc.WaterType==TalleLor.Components.Configs.WaterType.文字水印)
				{
					Water.Text=wmc.WaterString;
					WaterPosition.SelectedValue=wmc.StringPosition;
					Message.Text="请在此输入你要加的水印文字！";
					Water.Visible=true;
				}
				else
				{
					WaterImage.Text=wmc.WaterImage;
					WaterPosition.SelectedValue=wmc.ImagePosition;
					Message.Text="请上传你要加的水印图片！";
					WaterImage.Visible=true;
					UpWaterImage.Visible=true;
				}
			}
			else
			{
				WaterMark.SelectedValue="0";
			}
			// This selects by position, so the radio list must keep the on item first and the off
			// item second.
			if(wmc.IsOpenWaterMark)
			{
				WaterMark.SelectedIndex=0;
			}
			else
			{
				WaterMark.SelectedIndex=1;
			}
			// Position is assigned from StringPosition here and from ImagePosition at the end of
			// this block, so the image position is the one that stays selected.
			WaterPosition.SelectedValue=wmc.StringPosition;
			Water.Text=wmc.WaterString;
			WaterImage.Text=wmc.WaterImage;
			textSize.Text=wmc.WaterSize.ToString();
			textColor.Text=ColorTranslator.ToHtml(wmc.WaterColor);
			textColor.Attributes["style"]="color:"+textColor.Text;
			textFont.Text=wmc.WaterFont.ToString();
			textFont.Attributes["style"]="font-family:"+textFont.Text;
			WaterPosition.SelectedValue=wmc.ImagePosition;
			
			Transparence.Items.Clear();
			// Transparency choices are the levels 1 to 10, and the stored level is preselected. A
			// stored value outside that range leaves the list on its first item.
			for(int i=1;i<=10;i++)
			{
				ListItem lit=new ListItem(i.ToString());
				if(i==wmc.WaterTransparence)
				{
					lit.Selected=true;
				}
				Transparence.Items.Add(lit);
			}
			GoodsPhotoHeight.Value = wmc.GoodsPhotoHeight.ToString();
			GoodsPhotoWidth.Value = wmc.GoodsPhotoWidth.ToString();
			IsFillPhoto.Checked = wmc.IsFillPhoto;
			photoFillColor.Text = wmc.FillPhotoColor;
			photoFillColor.Attributes["style"] = "color:" + photoFillColor.Text + ";";
			//显示目录下拉列表
			dirs = SFile.GetDirDropDownList(dirs);
			Config  config = Components.Business.Config.Current;
			// The basic setting stores 1 for renaming uploads. Index 0 of the radio list stands
			// for that value, and index 1 for anything else.
			if(config.BasicInfo[Components.Business.Configs.BasicConfigNames.重命名上传文件].ToString()=="1")
			{
				reNameUploadFile.SelectedIndex=0;
			}
			else
			{
				reNameUploadFile.SelectedIndex=1;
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

		protected void ImageSave_Click(object sender, System.EventArgs e)
		{
			WaterMarkConfig wmc=new WaterMarkConfig();
			if(WaterMark.SelectedValue=="1")
			{
				wmc.IsOpenWaterMark=true;
			}
			else
			{
				wmc.IsOpenWaterMark=false;
			}
			wmc.GoodsPhotoHeight = Convert.ToInt32(GoodsPhotoHeight.Value);
			wmc.GoodsPhotoWidth = Convert.ToInt32(GoodsPhotoWidth.Value);
			wmc.IsFillPhoto = IsFillPhoto.Checked;
			wmc.FillPhotoColor = photoFillColor.Text;
			wmc.WaterType=WaterType.SelectedValue=="1"?TalleLor.Components.Configs.WaterType.文字水印:TalleLor.Components.Configs.WaterType.图片水印;
			wmc.WaterString=Water.Text;
			wmc.StringPosition=WaterPosition.SelectedValue;
			wmc.WaterImage=WaterImage.Text;
			wmc.ImagePosition=WaterPosition.SelectedValue;
			wmc.WaterSize=Utils.GetID(textSize.Text);
			wmc.WaterFont=textFont.Text;
			// Converts list position back to level: index 0 saves 1, and index 9 saves 10.
			wmc.WaterTransparence=Transparence.SelectedIndex+1;
			// An unparseable color string is ignored, leaving WaterColor as the new config object
			// holds it.
			try
			{
				wmc.WaterColor=ColorTranslator.FromHtml(textColor.Text);
			}
			catch{}
			// The watermark config is saved before the site config, and the success message is
			// shown after both updates have been called.
			wmc.Update();
			Components.Business.Config config = Components.Business.Config.Current;
			config.BasicInfo[Components.Business.Configs.BasicConfigNames.重命名上传文件] = reNameUploadFile.SelectedIndex==0?"1":"0";
			config.Update();
			TalleLor.Components.Utility.MessageBox.Show(Page,"保存成功！");
			if(isReGetImage.Checked)
			{
				ReGetThumbnailImage rig= new ReGetThumbnailImage(dirs.SelectedValue);
				// Regeneration runs on its own thread, so the click handler returns without
				// waiting for it.
				System.Threading.Thread th=new System.Threading.Thread(new System.Threading.ThreadStart(rig.ReGetThumbnailImageOfPath));
				th.Start();
			}

		}
	}
}
