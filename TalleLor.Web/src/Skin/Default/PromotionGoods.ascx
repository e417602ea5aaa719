<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.PromotionGoods" %>
<div><asp:Literal id="pName" runat="server" /> <asp:Literal id="title" runat="server" /></div>
<div><asp:CheckBox id="cb" runat="server" /> <asp:Literal id="gName" runat="server" /> <asp:TextBox id="count" runat="server" /></div>
