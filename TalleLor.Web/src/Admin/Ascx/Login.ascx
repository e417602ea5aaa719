<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.Login" %>
<html>
<head><title>管理登录</title></head>
<body>
<form id="Form1" runat="server">
<p>用户名 <asp:TextBox ID="UserName" runat="server" /></p>
<p>密码 <asp:TextBox ID="UserPassword" runat="server" TextMode="Password" /></p>
<p>验证码 <asp:TextBox ID="CheckCode" runat="server" /> <img src="ValiDateCode.aspx" alt="" /></p>
<p><asp:Button ID="LoginIn" runat="server" Text="登录" OnClick="LoginIn_Click" /></p>
<p><asp:Literal ID="Message" runat="server" /></p>
</form>
</body>
</html>
