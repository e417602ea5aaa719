<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminConfig" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>网站配置</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="qqList" runat="server" />
<p>网站名称：<input type="text" id="WebName" runat="server" />
<asp:RequiredFieldValidator ID="RWebName" runat="server" ControlToValidate="WebName" ErrorMessage="请填写网站名称" /></p>
<p>网址：<input type="text" id="WebUrl" runat="server" />
<asp:RequiredFieldValidator ID="RWebUrl" runat="server" ControlToValidate="WebUrl" ErrorMessage="请填写网址" />
<asp:RegularExpressionValidator ID="ReWebUrl" runat="server" ControlToValidate="WebUrl" ValidationExpression="https?://\S+" ErrorMessage="网址须以http://开头" /></p>
<p>负责人：<input type="text" id="WebPrincipal" runat="server" />
<asp:RequiredFieldValidator ID="RWebPrincipal" runat="server" ControlToValidate="WebPrincipal" ErrorMessage="请填写负责人" /></p>
<p>电话：<input type="text" id="Telephone" runat="server" />
<asp:RequiredFieldValidator ID="RTelephone" runat="server" ControlToValidate="Telephone" ErrorMessage="请填写电话" /></p>
<p>Email：<input type="text" id="Email" runat="server" />
<asp:RequiredFieldValidator ID="REmail" runat="server" ControlToValidate="Email" ErrorMessage="请填写Email" />
<asp:RegularExpressionValidator ID="ReEmail" runat="server" ControlToValidate="Email" ValidationExpression="\S+@\S+" ErrorMessage="Email格式不对" /></p>
<p>Logo：<asp:TextBox ID="Logo" runat="server" /> <input type="button" id="upfile" runat="server" value="上传" /></p>
<p>版权信息：<tl:HtmlEditor ID="Copyright" runat="server" Location=".." /></p>
<p>商店状态：<asp:RadioButtonList ID="ShopOnOff" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="ShopOnOff_SelectedIndexChanged">
<asp:ListItem Value="1" Text="开放" />
<asp:ListItem Value="0" Text="关闭" />
</asp:RadioButtonList>
关闭原因：<input type="text" id="Reason" runat="server" />
<asp:RequiredFieldValidator ID="RReason" runat="server" ControlToValidate="Reason" ErrorMessage="请填写关闭原因" Enabled="false" /></p>
<p>显示统计：<asp:RadioButtonList ID="IsShowStat" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="true" Text="是" />
<asp:ListItem Value="false" Text="否" />
</asp:RadioButtonList></p>
<asp:PlaceHolder runat="server" Visible="false">
<input type="text" id="IndexTitle" runat="server" /><asp:RequiredFieldValidator ID="RIndexTitle" runat="server" ControlToValidate="IndexTitle" />
<textarea id="IndexMeta" runat="server"></textarea><asp:RequiredFieldValidator ID="RIndexMeta" runat="server" ControlToValidate="IndexMeta" />
<textarea id="IndexMetaKeywords" runat="server"></textarea><asp:RequiredFieldValidator ID="RIndexMetaKeyword" runat="server" ControlToValidate="IndexMetaKeywords" />
<asp:RadioButtonList ID="WaterMark" runat="server" /><asp:RadioButtonList ID="reNameUploadFile" runat="server" />
<input type="text" id="BulletinCount" runat="server" /><asp:RequiredFieldValidator ID="RBulletinCount" runat="server" ControlToValidate="BulletinCount" /><asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="BulletinCount" Type="Integer" MinimumValue="0" MaximumValue="100" />
<input type="text" id="RecommendGoodsCount" runat="server" /><asp:RequiredFieldValidator ID="RRecommendGoodsCount" runat="server" ControlToValidate="RecommendGoodsCount" /><asp:RangeValidator ID="RgRecommendGoods" runat="server" ControlToValidate="RecommendGoodsCount" Type="Integer" MinimumValue="0" MaximumValue="100" />
<input type="text" id="RecentGoodsCount" runat="server" /><asp:RequiredFieldValidator ID="RRecentGoodsCount" runat="server" ControlToValidate="RecentGoodsCount" /><asp:RangeValidator ID="RgRecentGoods" runat="server" ControlToValidate="RecentGoodsCount" Type="Integer" MinimumValue="0" MaximumValue="100" />
<input type="text" id="HotGoodsCount" runat="server" /><asp:RequiredFieldValidator ID="RHotGoodsCount" runat="server" ControlToValidate="HotGoodsCount" /><asp:RangeValidator ID="RgHotGoods" runat="server" ControlToValidate="HotGoodsCount" Type="Integer" MinimumValue="0" MaximumValue="100" />
<input type="text" id="SearchCountPerPage" runat="server" /><asp:RequiredFieldValidator ID="RSearchCountPerPage" runat="server" ControlToValidate="SearchCountPerPage" /><asp:RangeValidator ID="RgSearchGoods" runat="server" ControlToValidate="SearchCountPerPage" Type="Integer" MinimumValue="0" MaximumValue="100" />
<input type="text" id="GoodsPhotoWidth" runat="server" /><asp:RequiredFieldValidator ID="RGoodsPhotoWidth" runat="server" ControlToValidate="GoodsPhotoWidth" /><asp:RangeValidator ID="RgGoodsPhotoWidth" runat="server" ControlToValidate="GoodsPhotoWidth" Type="Integer" MinimumValue="0" MaximumValue="2000" />
<asp:RequiredFieldValidator ID="RSmtpServer" runat="server" ControlToValidate="WebName" /><asp:RequiredFieldValidator ID="RSmtpAcount" runat="server" ControlToValidate="WebName" />
<asp:DropDownList ID="WaterType" runat="server" /><asp:DropDownList ID="Transparence" runat="server" /><asp:TextBox ID="Water" runat="server" /><asp:Literal ID="Message" runat="server" />
<asp:TextBox ID="WaterImage" runat="server" /><asp:DropDownList ID="WaterPosition" runat="server" /><input type="button" id="UpWaterImage" runat="server" />
<asp:TextBox ID="textColor" runat="server" /><asp:TextBox ID="textFont" runat="server" /><asp:TextBox ID="textSize" runat="server" />
</asp:PlaceHolder>
<p><input type="submit" id="Add" runat="server" value="保存" onserverclick="Add_ServerClick" /></p>
</form>
</body>
</html>
