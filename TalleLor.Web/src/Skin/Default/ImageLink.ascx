<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ImageLink" %>
<asp:Repeater id="ImgLinkList" runat="server"><ItemTemplate><a id="ImageLinkUrl" runat="server"><img id="ImageLink" runat="server" alt="" /></a> </ItemTemplate></asp:Repeater>
