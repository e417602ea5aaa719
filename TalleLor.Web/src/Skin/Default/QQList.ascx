<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.QQList" %>
<asp:Repeater id="QQRepeater" runat="server"><ItemTemplate><div><asp:Literal id="QQNumber" runat="server" /></div></ItemTemplate></asp:Repeater>
