<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ImagesConfig" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>生成缩略图</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="CreateImage" runat="server" Text="生成缩略图" OnClick="CreateImage_Click" />
</form>
</body>
</html>
