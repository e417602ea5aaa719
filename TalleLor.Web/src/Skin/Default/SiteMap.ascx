<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SiteMap" %>
<html>
<head><title>网站地图</title></head>
<body>
<form runat="server">
<asp:DataList id="LinkList" runat="server"><ItemTemplate><asp:HyperLink id="Link" runat="server" /></ItemTemplate></asp:DataList>
<asp:Panel id="Paging" runat="server" />
</form>
</body>
</html>
