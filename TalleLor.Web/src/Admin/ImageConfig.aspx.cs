/*
 * Edits the site-wide image settings: product photo size, padding with a fill colour, and a text
 * or image watermark with position, font, colour, size and transparency. On every request,
 * InitScript adds client-side handlers and writes a script block that maps control names to their
 * client IDs. On the first GET, InitData copies the stored ImagesInfo into the controls.
 * ImageSave_Click starts from the stored settings, overwrites them with the form values and writes
 * them back with ImageConfig.SetConfig, so any field the form does not touch keeps its stored
 * value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace TalleLor.Web.Admin
{
    public class ImageConfig : TalleLor.Web.Component.AdminPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlInputText GoodsPhotoWidth;
        protected RequiredFieldValidator RGoodsPhotoWidth;
        protected RangeValidator RgGoodsPhotoWidth;
        protected HtmlInputText GoodsPhotoHeight;
        protected RequiredFieldValidator RGoodsPhotoHeight;
        protected RangeValidator RgGoodsPhotoHeight;
        protected CheckBox IsFillPhoto;
        protected TextBox photoFillColor;
        protected CheckBox isReGetImage;
        protected DropDownList dirs;
        protected RadioButtonList WaterMark;
        protected DropDownList WaterType;
        protected DropDownList Transparence;
        protected TextBox Water;
        protected TextBox textColor;
        protected TextBox textFont;
        protected TextBox textSize;
        protected TextBox WaterImage;
        protected HtmlInputButton UpWaterImage;
        protected DropDownList WaterPosition;
        protected Literal Message;
        protected Button ImageSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            // InitScript runs on postbacks as well, so the handlers and the script block are
            // present again when the page renders after a save.
            this.InitScript();
            if (!IsPostBack)

            {
                this.InitData();
            }
        }

        protected void ImageSave_Click(object sender, EventArgs e)
        {
            TalleLor.Model.ImagesInfo info = TalleLor.Config.ImageConfig.GetConfig();
            // The WaterMark item with value "1" turns watermarking on; any other selection turns
            // it off.
            if (this.WaterMark.SelectedValue == "1")
            {
                info.Watermark = true;
            }
            else
            {
                info.Watermark = false;
            }
            // Convert.ToInt32 throws FormatException on empty or non-numeric height and width
            // text.
            info.Height = Convert.ToInt32(this.GoodsPhotoHeight.Value);
            info.Width = Convert.ToInt32(this.GoodsPhotoWidth.Value);
            info.Pad = this.IsFillPhoto.Checked;
            info.Bgcolor = this.photoFillColor.Text;
            info.WatermarkType = Convert.ToInt32(this.WaterType.SelectedValue);
            // One Text field holds either the watermark text (type 0) or the watermark image path
            // (any other type). For example, type 1 stores WaterImage.Text.
            info.Text = (info.WatermarkType == 0) ? this.Water.Text : this.WaterImage.Text;
            info.Position = this.WaterPosition.SelectedValue;
            // The font size must also parse as an integer, or the save throws before anything is
            // written.
            info.FontSize = Convert.ToInt32(this.textSize.Text);
            info.Font = this.textFont.Text;
            // InitData builds the Transparence items as 1 to 10 in order, so the index plus 1
            // equals the item's value. For example, index 4 gives 5.
            info.Transparency = this.Transparence.SelectedIndex + 1;
            try
            {
                info.FontColor = this.textColor.Text;
            }
            catch
            {
            }
            // The whole ImagesInfo is written back, including values read from the stored settings
            // and left unchanged.
            TalleLor.Config.ImageConfig.SetConfig(info);
            Utility.MessageBox.Show(this.Page, "保存成功！");
        }


        private void InitScript()
        {
            WaterMark.Attributes["onclick"] = "switchWater()";
            IsFillPhoto.Attributes["onclick"] = "ShowFillColor()";
            isReGetImage.Attributes["onclick"] = "ShowImagePath()";
            // Builds a JavaScript array "con" keyed by control name that holds each control's
            // ClientID. Page script uses it because the rendered id can differ from the server ID
            // inside naming containers.
            System.Text.StringBuilder script = new System.Text.StringBuilder("<script>var con = Array();");
            script.Append("con['" + WaterImage.ID + "'] = '" + WaterImage.ClientID + "';");
            script.Append("con['Water'] = \"" + Water.ClientID + "\";");
            script.Append("con['WaterImage'] = \"" + WaterImage.ClientID + "\";");
            script.Append("con['WaterType'] = \"" + WaterType.ClientID + "\";");
            script.Append("con['WaterPosition'] = \"" + WaterPosition.ClientID + "\";");
            script.Append("con['WaterMark'] = \"" + WaterMark.ClientID + "\";");
            script.Append("con['UpWaterImage'] = \"" + UpWaterImage.ClientID + "\";");
            script.Append("con['textSize'] = \"" + textSize.ClientID + "\";");
            script.Append("con['textFont'] = \"" + textFont.ClientID + "\";");
            script.Append("con['textColor'] = \"" + textColor.ClientID + "\";");
            script.Append("con['Transparence'] = \"" + Transparence.ClientID + "\";");
            script.Append("con['isFillPhoto'] = \"" + IsFillPhoto.ClientID + "\";");
            script.Append("con['photoFillColor'] = \"" + photoFillColor.ClientID + "\";");
            script.Append("con['isReGetImage'] =  \"" + isReGetImage.ClientID + "\";");
            script.Append("</script>");
            // Registration is keyed by the page type and "con", so the block is written once per
            // page even when this method runs again.
            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "con", script.ToString());

            // The InputNum handler runs on key-down in the width and height fields.
            GoodsPhotoHeight.Attributes.Add("onkeydown", "return InputNum()");
            GoodsPhotoWidth.Attributes.Add("onkeydown", "return InputNum()");
        }


        private void InitData()
        {
            TalleLor.Model.ImagesInfo model = TalleLor.Config.ImageConfig.GetConfig();

            // With watermarking on, the type and position lists are shown. Type 0 reveals the text
            // box and its hint; any other type reveals the image box, its upload button and a
            // different hint.
            if (model.Watermark)
            {//加了水印
                this.WaterMark.SelectedValue = "1";
                this.WaterType.SelectedValue = model.WatermarkType.ToString();
                this.WaterType.Visible = true;
                this.WaterPosition.Visible = true;
                if (model.WatermarkType == 0)
                {//文字水印类型
                    this.Water.Text = model.Text;
                    this.WaterPosition.SelectedValue = model.Position;
                    this.Message.Text = "请在此输入你要加的水印文字！";
                    this.Water.Visible = true;
                }
                else
                {//图片类型的水印
                    this.WaterImage.Text = model.Text;
                    this.WaterPosition.SelectedValue = model.Position;
                    this.Message.Text = "请上传你要加的水印图片！";
                    this.WaterImage.Visible = true;
                    this.UpWaterImage.Visible = true;
                }
            }
            else
            {
                this.WaterMark.SelectedValue = "0";
            }

            // Sets the radio selection again, this time by position: the first item when
            // watermarking is on, the second when it is off.
            if (model.Watermark)
            {
                this.WaterMark.SelectedIndex = 0;
            }
            else
            {
                this.WaterMark.SelectedIndex = 1;
            }

            // Position and both text boxes are filled whatever the type, so each box carries the
            // stored Text.
            this.WaterPosition.SelectedValue = model.Position;
            this.Water.Text = model.Text;
            this.WaterImage.Text = model.Text;

            this.textSize.Text = model.FontSize.ToString();
            this.textColor.Text = model.FontColor;
            // The inline style shows the colour or font in the text box itself.
            this.textColor.Attributes["style"] = "color:" + this.textColor.Text;
            this.textFont.Text = model.Font;
            this.textFont.Attributes["style"] = "font-family:" + this.textFont.Text;
            this.WaterPosition.SelectedValue = model.Position;

            // The list is rebuilt as 1 to 10. A stored transparency outside that range selects no
            // item, so the drop-down shows its first item.
            this.Transparence.Items.Clear();
            for (int i = 1; i <= 10; i++)
            {
                ListItem li = new ListItem(i.ToString());
                if (i == model.Transparency)
                {
                    li.Selected = true;
                }
                this.Transparence.Items.Add(li);
            }

            this.GoodsPhotoHeight.Value = model.Height.ToString();
            this.GoodsPhotoWidth.Value = model.Width.ToString();
            this.photoFillColor.Text = model.Bgcolor;
            // The fill colour is also previewed as the text colour of its own box.
            this.photoFillColor.Attributes["style"] = "color:" + this.photoFillColor.Text + ";";
            this.IsFillPhoto.Checked = model.Pad;
        }
    }

}
