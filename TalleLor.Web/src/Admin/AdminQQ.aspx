<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminQQ" %>
<html>
<head><title>QQ</title></head>
<body>
<form id="Form1" runat="server">
</form>
</body>
</html>
