<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddLink" %>
<html>
<head><title>友情链接</title></head>
<body>
<form id="Form1" runat="server">
<table id="Table" runat="server">
<tr><td>网站名称：</td><td><asp:TextBox ID="Name" runat="server" />
<asp:RequiredFieldValidator ID="RName" runat="server" ControlToValidate="Name" ErrorMessage="请填写网站名称" /></td></tr>
<tr><td>网址：</td><td><asp:TextBox ID="Url" runat="server" Text="http://" />
<asp:RequiredFieldValidator ID="RUrl" runat="server" ControlToValidate="Url" ErrorMessage="请填写网址" />
<asp:RegularExpressionValidator ID="ReUrl" runat="server" ControlToValidate="Url" ValidationExpression="https?://\S+" ErrorMessage="网址须以http://开头" /></td></tr>
<tr><td>类型：</td><td><asp:RadioButtonList ID="Type" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Text="文字链接" Selected="true" />
<asp:ListItem Value="1" Text="图片链接" />
</asp:RadioButtonList></td></tr>
<tr id="logAddress" runat="server"><td>Logo地址：</td><td><asp:TextBox ID="Log" runat="server" /></td></tr>
</table>
<p><asp:Button ID="Submit1" runat="server" Text="添加" /></p>
</form>
</body>
</html>
