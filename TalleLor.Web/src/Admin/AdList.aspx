<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdList" %>
<html>
<head><title>广告</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
