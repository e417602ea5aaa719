<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.EmailManager.EmailConfig" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>邮件设置</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>SMTP服务器</td><td><asp:TextBox ID="Smtp" runat="server" /><cc1:Validate ID="VSmtp" runat="server" ControlToValidate="Smtp"  ErrorMessage="请输入SMTP服务器" /></td></tr>
<tr><td>端口</td><td><asp:TextBox ID="port" runat="server" /><cc1:Validate ID="Vport" runat="server" ControlToValidate="port" ValidationExpression="\d+" ErrorMessage="请输入端口" /></td></tr>
<tr><td>邮箱帐号</td><td><asp:TextBox ID="Email" runat="server" /><cc1:Validate ID="VEmail" runat="server" ControlToValidate="Email"  ErrorMessage="请输入邮箱帐号" /></td></tr>
<tr><td>邮箱密码</td><td><asp:TextBox ID="PassWord" runat="server" /><cc1:Validate ID="VPassWord" runat="server" ControlToValidate="PassWord" AllowEmpty="true" ErrorMessage="邮箱密码" /></td></tr>
<tr><td>回复邮箱</td><td><asp:TextBox ID="RestoreEmail" runat="server" /><cc1:Validate ID="VRestoreEmail" runat="server" ControlToValidate="RestoreEmail"  ErrorMessage="请输入回复邮箱" /></td></tr>
<tr><td>测试收件邮箱</td><td><asp:TextBox ID="EmailTest" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="EmailTest"  ErrorMessage="请输入测试收件邮箱" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="测试并保存" OnClick="Save_Click" /> <cc1:Submit ID="TestEmail" runat="server" Text="测试" OnClick="TestEmail_Click" /></td></tr>
</table>
</form>
</body>
</html>
