<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.MainFooter" %>
<div>
<asp:Repeater id="HelpList" runat="server"><ItemTemplate><a id="HelpItem" runat="server"></a> </ItemTemplate></asp:Repeater>
<div><asp:Literal id="CopyRight" runat="server" /></div>
<div><asp:Literal id="PowerBy" runat="server" /></div>
</div>
