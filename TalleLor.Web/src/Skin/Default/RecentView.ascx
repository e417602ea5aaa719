<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.RecentView" %>
<asp:Repeater id="RecentViewGoods" runat="server"><ItemTemplate><div><a id="Link" runat="server"></a></div></ItemTemplate></asp:Repeater>
