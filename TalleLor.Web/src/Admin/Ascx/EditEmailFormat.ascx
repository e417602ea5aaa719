<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EditEmailFormat" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>邮件模板</title></head>
<body>
<form id="Form1" runat="server">
<p>类型：<asp:Literal ID="emailType" runat="server" /></p>
<p>标题：<asp:TextBox ID="emailTitle" runat="server" /></p>
<p><asp:RadioButton ID="yesSend" runat="server" GroupName="send" Text="发送" /> <asp:RadioButton ID="noSend" runat="server" GroupName="send" Text="不发送" /></p>
<p>模板：<tl:HtmlEditor ID="emailTelpate" runat="server" Location=".." /></p>
<p><asp:Literal ID="explainInfo" runat="server" /></p>
<p><asp:Button ID="submit" runat="server" Text="保存" /></p>
</form>
</body>
</html>
