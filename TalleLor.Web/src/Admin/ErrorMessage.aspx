<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ErrorMessage" %>
<html>
<head><title>没有权限</title></head>
<body>
<form id="Form1" runat="server">
<p>您没有访问此页的权限。</p>
</form>
</body>
</html>
