<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminSalesPromotion" %>
<html>
<head><title>促销策略</title></head>
<body>
<form id="form1" runat="server">
<p><a href="AdminSalesPromotion.aspx">促销策略</a> <a href="AdminSalesPromotion.aspx?op=1">添加促销策略</a></p>
</form>
</body>
</html>
