<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.GoodsCenterListTitle" %>
<h1><asp:Literal id="ListTitle" runat="server" /></h1>
