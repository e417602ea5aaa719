<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GoodsProviderEdit" %>
<html>
<head><title>供货商</title></head>
<body>
<form id="form1" runat="server">
<p>名称：<asp:TextBox ID="realName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="realName" ErrorMessage="请填写名称" /></p>
<p>电话：<asp:TextBox ID="tel" runat="server" /></p>
<p>地址：<asp:TextBox ID="address" runat="server" /></p>
<p>Email：<asp:TextBox ID="email" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不对" /></p>
<p>QQ：<asp:TextBox ID="qq" runat="server" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="qq" Type="Double" MinimumValue="10000" MaximumValue="9999999999" ErrorMessage="QQ号不对" /></p>
<p>MSN：<asp:TextBox ID="msn" runat="server" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="msn" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="MSN格式不对" /></p>
<p>主页：<asp:TextBox ID="homePage" runat="server" /></p>
<p><asp:CheckBox ID="isEncrypt" runat="server" Text="加密保存" /></p>
<p>密钥：<asp:TextBox ID="key" runat="server" /><asp:CustomValidator ID="checkKey" runat="server" ControlToValidate="key" ErrorMessage="密钥不对" /></p>
<p>备注：<asp:TextBox ID="backup" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="submit" runat="server" Text="保存" OnClick="submit_Click" /></p>
</form>
</body>
</html>
