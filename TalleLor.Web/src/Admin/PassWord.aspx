<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.PassWord" %>
<html>
<head><title>修改密码</title></head>
<body>
<form id="Form1" runat="server">
<p>原密码：<asp:TextBox ID="oldPws" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="oldPws" ErrorMessage="请填写原密码" /></p>
<p>新密码：<asp:TextBox ID="newPws" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="newPws" ErrorMessage="请填写新密码" /></p>
<p>确认新密码：<asp:TextBox ID="newPws1" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="newPws1" ErrorMessage="请再填写新密码" />
<asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="newPws1" ControlToCompare="newPws" ErrorMessage="两次填写的密码不同" /></p>
<p><asp:Button ID="save" runat="server" Text="修改" /></p>
</form>
</body>
</html>
