<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.LeftAtSaleGoods" %>
<div>
<asp:HyperLink id="SaleGoods" runat="server">RSS</asp:HyperLink>
<asp:Repeater id="GoodList" runat="server"><ItemTemplate><div><a id="GoodName" runat="server"></a></div></ItemTemplate></asp:Repeater>
</div>
