<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Setup.Controls.accessSetup2" %>
<html>
<head><title>网店安装</title></head>
<body>
<h1>网店安装（Access 数据库）</h1>
<form id="Form1" runat="server">
<p>数据库文件（相对网站根目录）：<asp:TextBox ID="dataBasePath" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="dataBasePath" ErrorMessage="请填写数据库文件" /></p>
<p>管理员帐号：<asp:TextBox ID="adminName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="adminName" ErrorMessage="请填写管理员帐号" /></p>
<p>管理员密码：<asp:TextBox ID="adminPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="adminPassword" ErrorMessage="请填写管理员密码" /></p>
<p><asp:Literal ID="result" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="安装" /></p>
</form>
</body>
</html>
