<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.IndexBulletin" %>
<div>
<asp:Panel id="CurrentBulletinList" runat="server">
<asp:Repeater id="li" runat="server"><ItemTemplate><div><a id="BulletinLink" runat="server"></a> <asp:Literal id="JoinDate" runat="server" /></div></ItemTemplate></asp:Repeater>
</asp:Panel>
<asp:Panel id="InexistenceBulletin" runat="server"><asp:Literal id="NoBulletin" runat="server" /></asp:Panel>
<a href="<asp:Literal id="MoreLink" runat="server" />">更多</a>
</div>
