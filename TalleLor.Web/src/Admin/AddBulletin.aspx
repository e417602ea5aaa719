<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddBulletin" %>
<%@ Register TagPrefix="hd" TagName="BulletinHeader" Src="Ascx/BulletinHeader.ascx" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>公告</title></head>
<body>
<hd:BulletinHeader runat="server" />
<form id="Form1" runat="server">
<p>标题：<asp:TextBox ID="BulletinTitle" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="BulletinTitle" ErrorMessage="请填写标题" /></p>
<p>内容：<tl:HtmlEditor ID="BulletinContent" runat="server" Location=".." /></p>
<p><asp:Button ID="Save" runat="server" Text="添加" /></p>
</form>
</body>
</html>
