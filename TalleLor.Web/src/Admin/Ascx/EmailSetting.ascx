<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EmailSetting" %>
<html>
<head><title>邮件设置</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:RadioButton ID="emailDefault" runat="server" GroupName="mail" Text="SMTP" Checked="true" /> <asp:RadioButton ID="emailJmail" runat="server" GroupName="mail" Text="JMail" /></p>
<p>SMTP服务器：<input type="text" id="SmtpServer" runat="server" />
<asp:RequiredFieldValidator ID="RSmtpServer" runat="server" ControlToValidate="SmtpServer" ErrorMessage="请填写SMTP服务器" /></p>
<p>帐号：<input type="text" id="SmtpAcount" runat="server" />
<asp:RequiredFieldValidator ID="RSmtpAcount" runat="server" ControlToValidate="SmtpAcount" ErrorMessage="请填写帐号" /></p>
<p>密码：<input type="password" id="SmtpPassword" runat="server" /></p>
<p><asp:Button ID="SaveEmail" runat="server" Text="保存" OnClick="SaveEmail_Click" /></p>
<p>测试邮箱：<asp:TextBox ID="EmailTest" runat="server" /> <asp:Button ID="TestEmail" runat="server" Text="发送测试邮件" OnClick="TestEmail_Click" />
<asp:Label ID="ErrorMessage" runat="server" /></p>
<p><asp:TextBox ID="test" runat="server" TextMode="MultiLine" /></p>
</form>
</body>
</html>
