<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.HelpLeftMenu" %>
<asp:Repeater id="ClassList" runat="server"><ItemTemplate><div><a id="ClassLink" runat="server"></a></div></ItemTemplate></asp:Repeater>
