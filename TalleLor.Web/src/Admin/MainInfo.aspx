<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.MainInfo" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>后台首页</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="reFileSize" runat="server" Text="刷新" OnClick="reFileSize_Click" />
</form>
</body>
</html>
