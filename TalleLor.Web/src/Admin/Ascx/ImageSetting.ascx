<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ImageSetting" %>
<form runat="server">
<p>重命名上传文件：<asp:RadioButtonList ID="reNameUploadFile" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1" Text="是" />
<asp:ListItem Value="0" Text="否" />
</asp:RadioButtonList></p>
<p>缩略图宽：<input type="text" id="GoodsPhotoWidth" runat="server" />
<asp:RequiredFieldValidator ID="RGoodsPhotoWidth" runat="server" ControlToValidate="GoodsPhotoWidth" ErrorMessage="请填写" />
<asp:RangeValidator ID="RgGoodsPhotoWidth" runat="server" ControlToValidate="GoodsPhotoWidth" Type="Integer" MinimumValue="1" MaximumValue="2000" ErrorMessage="1-2000" />
高：<input type="text" id="GoodsPhotoHeight" runat="server" />
<asp:RequiredFieldValidator ID="RGoodsPhotoHeight" runat="server" ControlToValidate="GoodsPhotoHeight" ErrorMessage="请填写" />
<asp:RangeValidator ID="RgGoodsPhotoHeight" runat="server" ControlToValidate="GoodsPhotoHeight" Type="Integer" MinimumValue="1" MaximumValue="2000" ErrorMessage="1-2000" /></p>
<p><asp:CheckBox ID="IsFillPhoto" runat="server" Text="填充" /> 填充色：<asp:TextBox ID="photoFillColor" runat="server" /></p>
<p><asp:CheckBox ID="isReGetImage" runat="server" Text="重新生成缩略图" /> <asp:DropDownList ID="dirs" runat="server" /></p>
<p>水印：<asp:RadioButtonList ID="WaterMark" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1" Text="开启" />
<asp:ListItem Value="0" Text="关闭" />
</asp:RadioButtonList>
<asp:DropDownList ID="WaterType" runat="server">
<asp:ListItem Value="1" Text="文字水印" />
<asp:ListItem Value="0" Text="图片水印" />
</asp:DropDownList>
透明度：<asp:DropDownList ID="Transparence" runat="server" /></p>
<p><asp:Literal ID="Message" runat="server" /></p>
<p>水印文字：<asp:TextBox ID="Water" runat="server" /> 颜色：<asp:TextBox ID="textColor" runat="server" /> 字体：<asp:TextBox ID="textFont" runat="server" /> 字号：<asp:TextBox ID="textSize" runat="server" /></p>
<p>水印图片：<asp:TextBox ID="WaterImage" runat="server" /> <input type="button" id="UpWaterImage" runat="server" value="上传" /></p>
<p>位置：<asp:DropDownList ID="WaterPosition" runat="server">
<asp:ListItem Value="0" Text="右下" />
<asp:ListItem Value="1" Text="中下" />
<asp:ListItem Value="2" Text="左下" />
<asp:ListItem Value="3" Text="右中" />
<asp:ListItem Value="4" Text="正中" />
<asp:ListItem Value="5" Text="左中" />
<asp:ListItem Value="6" Text="右上" />
<asp:ListItem Value="7" Text="中上" />
<asp:ListItem Value="8" Text="左上" />
</asp:DropDownList></p>
<p><asp:Button ID="ImageSave" runat="server" Text="保存" OnClick="ImageSave_Click" /></p>
</form>
