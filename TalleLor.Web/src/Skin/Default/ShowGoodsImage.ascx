<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ShowGoodsImage" %>
<asp:Repeater id="GoodsImagesRepeater" runat="server"><ItemTemplate><asp:Image id="GoodsImage" runat="server" /> </ItemTemplate></asp:Repeater>
