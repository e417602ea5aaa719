<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GoodsProviderKeyChange3" %>
<html>
<head><title>用本机密钥加密供货商</title></head>
<body>
<form id="form1" runat="server">
<p><a href="GoodsProvider.aspx?op=5&amp;ac=encryptall">全部加密</a> <a href="GoodsProvider.aspx?op=5&amp;ac=getindex">进度</a></p>
</form>
</body>
</html>
