<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SellList" %>
<asp:Repeater id="SellLi" runat="server"><ItemTemplate><div><a id="GoodName" runat="server"></a><asp:Panel id="AGoods" runat="server" /></div></ItemTemplate></asp:Repeater>
