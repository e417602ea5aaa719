<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ShowGoodsExtends" %>
<asp:Literal id="GoodsExtends" runat="server"><div>$Name$: $Value$</div></asp:Literal>
