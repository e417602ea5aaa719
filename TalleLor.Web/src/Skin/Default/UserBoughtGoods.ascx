<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.UserBoughtGoods" %>
<asp:Repeater id="saledGoodsList" runat="server"><ItemTemplate><div><a id="Link" runat="server"></a></div></ItemTemplate></asp:Repeater>
