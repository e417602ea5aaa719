<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Login" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="Form2" runat="server">
<table>
<tr><td>用户名</td><td><asp:TextBox ID="UserName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="UserName" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="UserPassword" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="UserPassword" ErrorMessage="请输入密码" /></td></tr>
<tr id="validCodeShow" runat="server"><td>验证码</td><td><asp:TextBox ID="CheckCode" runat="server" /><img src="ValiDateCode.aspx" alt="验证码" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="CheckCode" ErrorMessage="请输入验证码" /></td></tr>
<tr><td></td><td><asp:ImageButton ID="LoginIn" runat="server" AlternateText="登录" OnClick="LoginIn_Click" /></td></tr>
</table>
</form>
</body>
</html>
