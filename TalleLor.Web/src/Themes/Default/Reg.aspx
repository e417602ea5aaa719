<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Reg" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="tl" %>
<html>
<head runat="server"><title>登录/注册</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<asp:Panel ID="RegPanel" runat="server">
<h3>新会员注册</h3>
<div>用户名(邮箱) <asp:TextBox ID="UserName" runat="server" /><tl:Validate ID="VUserName" runat="server" ControlToValidate="UserName" ValidationGroup="Reg" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="请输入邮箱" /></div>
<div>密码 <asp:TextBox ID="PassWord" runat="server" TextMode="Password" /><tl:Validate ID="VPassWord" runat="server" ControlToValidate="PassWord" ValidationGroup="Reg" ErrorMessage="请输入密码" /></div>
<div>确认密码 <asp:TextBox ID="ConfirmPassWord" runat="server" TextMode="Password" /><tl:Validate ID="VConfirmPassWord" runat="server" ControlToValidate="ConfirmPassWord" ValidationGroup="Reg" ErrorMessage="请再次输入密码" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="ConfirmPassWord" ControlToCompare="PassWord" ValidationGroup="Reg" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></div>
<tl:WebSubmit ID="RegUser" runat="server" Text="注册" ValidationGroup="Reg" OnClick="RegUser_Click" />
</asp:Panel>
<asp:Panel ID="LoginPanel" runat="server">
<h3>会员登录</h3>
<div>用户名 <asp:TextBox ID="LUserName" runat="server" /><tl:Validate ID="VLUserName" runat="server" ControlToValidate="LUserName" ValidationGroup="Login" ErrorMessage="请输入用户名" /></div>
<div>密码 <asp:TextBox ID="LPassWord" runat="server" TextMode="Password" /><tl:Validate ID="VLPassWord" runat="server" ControlToValidate="LPassWord" ValidationGroup="Login" ErrorMessage="请输入密码" /></div>
<tl:WebSubmit ID="Login" runat="server" Text="登录" ValidationGroup="Login" OnClick="Login_Click" />
</asp:Panel>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
