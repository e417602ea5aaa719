<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.SendSiteMessage" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>发送站内短信</title></head>
<body>
<form id="Form1" runat="server">
<p>收件人Email（多个用逗号分开）：<asp:TextBox ID="RecipientName" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="RecipientName" ErrorMessage="请填写收件人" Enabled="false" /></p>
<p><asp:CheckBox ID="isSendAll" runat="server" Text="发给会员组" /> <asp:DropDownList ID="userGroupList" runat="server" /></p>
<p>标题：<asp:TextBox ID="Subject" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="Subject" ErrorMessage="请填写标题" /></p>
<p>内容：<tl:HtmlEditor ID="Content" runat="server" Location=".." /></p>
<p><asp:Button ID="Send" runat="server" Text="发送" /> <asp:Button ID="Preview" runat="server" Text="预览" /></p>
</form>
</body>
</html>
