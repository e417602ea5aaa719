<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.EditPassWord" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>用户名</td><td><asp:TextBox ID="ManagerName" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="ManagerName" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>旧密码</td><td><asp:TextBox ID="OldPassWord" runat="server" TextMode="Password" /><cc1:Validate ID="VOldPassWord" runat="server" ControlToValidate="OldPassWord" ErrorMessage="请输入旧密码" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="NewPassWord" runat="server" TextMode="Password" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="NewPassWord" ErrorMessage="请输入新密码" /></td></tr>
<tr><td>确认新密码</td><td><asp:TextBox ID="ConfirmNewPassWord" runat="server" TextMode="Password" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="ConfirmNewPassWord" ErrorMessage="请确认新密码" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
