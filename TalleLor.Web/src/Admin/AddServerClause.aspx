<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddServerClause" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>注册条款</title></head>
<body>
<form id="Form1" runat="server">
<p>会员注册条款：</p>
<tl:HtmlEditor ID="ServerClause" runat="server" Location=".." />
<p><asp:Button ID="Save" runat="server" Text="保存" /></p>
</form>
</body>
</html>
