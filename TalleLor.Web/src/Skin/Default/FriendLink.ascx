<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.FriendLink" %>
<asp:Repeater id="TextLinkList" runat="server"><ItemTemplate><a id="TextLinkUrl" runat="server"></a> </ItemTemplate></asp:Repeater>
