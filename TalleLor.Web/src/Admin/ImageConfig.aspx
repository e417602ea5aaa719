<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ImageConfig" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>图片设置</title>
<script type="text/javascript">
function el(n) { return document.getElementById(con[n]); }
function show(n, on) { var e = el(n); if (e) e.style.display = on ? '' : 'none'; }
function switchWater() {
  var on = document.getElementById(con['WaterMark'] + '_0').checked;
  var img = el('WaterType') && el('WaterType').value != '0';
  show('WaterType', on); show('WaterPosition', on); show('Transparence', on);
  show('Water', on && !img); show('textSize', on && !img); show('textFont', on && !img); show('textColor', on && !img);
  show('WaterImage', on && img); show('UpWaterImage', on && img);
}
function ShowFillColor() { show('photoFillColor', el('isFillPhoto').checked); }
function ShowImagePath() { }
function InputNum() { var k = window.event ? window.event.keyCode : 0; return (k >= 48 && k <= 57) || (k >= 96 && k <= 105) || k == 8 || k == 9 || k == 37 || k == 39 || k == 46; }
</script>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>商品图片宽</td><td><input type="text" id="GoodsPhotoWidth" runat="server" /><asp:RequiredFieldValidator ID="RGoodsPhotoWidth" runat="server" ControlToValidate="GoodsPhotoWidth" ErrorMessage="请输入宽度" /><asp:RangeValidator ID="RgGoodsPhotoWidth" runat="server" ControlToValidate="GoodsPhotoWidth" Type="Integer" MinimumValue="1" MaximumValue="2000" ErrorMessage="1-2000" /></td></tr>
<tr><td>商品图片高</td><td><input type="text" id="GoodsPhotoHeight" runat="server" /><asp:RequiredFieldValidator ID="RGoodsPhotoHeight" runat="server" ControlToValidate="GoodsPhotoHeight" ErrorMessage="请输入高度" /><asp:RangeValidator ID="RgGoodsPhotoHeight" runat="server" ControlToValidate="GoodsPhotoHeight" Type="Integer" MinimumValue="1" MaximumValue="2000" ErrorMessage="1-2000" /></td></tr>
<tr><td>填充</td><td><asp:CheckBox ID="IsFillPhoto" runat="server" /> 填充色 <asp:TextBox ID="photoFillColor" runat="server" /></td></tr>
<tr><td>重新生成</td><td><asp:CheckBox ID="isReGetImage" runat="server" /> <asp:DropDownList ID="dirs" runat="server" /></td></tr>
<tr><td>水印</td><td><asp:RadioButtonList ID="WaterMark" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>水印类型</td><td><asp:DropDownList ID="WaterType" runat="server" onchange="switchWater()"><asp:ListItem Value="0">文字</asp:ListItem><asp:ListItem Value="1">图片</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>透明度</td><td><asp:DropDownList ID="Transparence" runat="server" /></td></tr>
<tr><td>水印文字</td><td><asp:TextBox ID="Water" runat="server" /> 颜色 <asp:TextBox ID="textColor" runat="server" /> 字体 <asp:TextBox ID="textFont" runat="server" /> 字号 <asp:TextBox ID="textSize" runat="server" /></td></tr>
<tr><td>水印图片</td><td><asp:TextBox ID="WaterImage" runat="server" /><input type="button" id="UpWaterImage" runat="server" value="上传" /></td></tr>
<tr><td>位置</td><td><asp:DropDownList ID="WaterPosition" runat="server"><asp:ListItem Value="">居中</asp:ListItem><asp:ListItem Value="LeftTop">左上</asp:ListItem><asp:ListItem Value="RightTop">右上</asp:ListItem><asp:ListItem Value="LeftBottom">左下</asp:ListItem><asp:ListItem Value="RightBottom">右下</asp:ListItem></asp:DropDownList></td></tr>
<tr><td></td><td><asp:Literal ID="Message" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="ImageSave" runat="server" Text="保存" OnClick="ImageSave_Click" /></td></tr>
</table>
</form>
</body>
</html>
