<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.IndexBulletin" %>
<html>
<head><title>公告列表</title></head>
<body>
<asp:Panel id="CurrentBulletinList" runat="server">
<asp:Repeater id="li" runat="server"><ItemTemplate><div><a id="BulletinLink" runat="server"></a> <asp:Literal id="JoinDate" runat="server" /></div></ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Panel id="InexistenceBulletin" runat="server" Visible="false"><asp:Literal id="NoBulletin" runat="server" /></asp:Panel>
</body>
</html>
