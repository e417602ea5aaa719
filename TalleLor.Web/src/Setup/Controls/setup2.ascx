<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Setup.Controls.setup2" %>
<html>
<head><title>网店安装</title></head>
<body>
<h1>网店安装（SQL Server 数据库）</h1>
<form id="Form1" runat="server">
<p>管理员帐号：<asp:TextBox ID="adminName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="adminName" ErrorMessage="请填写管理员帐号" /></p>
<p>管理员密码：<asp:TextBox ID="adminPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="adminPassword" ErrorMessage="请填写管理员密码" /></p>
<p>数据库服务器：<asp:TextBox ID="dataBaseIp" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="dataBaseIp" ErrorMessage="请填写数据库服务器" /></p>
<p>数据库用户名：<asp:TextBox ID="dataBaseUserName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="dataBaseUserName" ErrorMessage="请填写数据库用户名" /></p>
<p>数据库密码：<asp:TextBox ID="dataBasePassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="dataBasePassword" ErrorMessage="请填写数据库密码" /></p>
<p>数据库名：<asp:TextBox ID="dataBaseName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="dataBaseName" ErrorMessage="请填写数据库名" /></p>
<p><asp:Literal ID="result" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="安装" /></p>
</form>
</body>
</html>
