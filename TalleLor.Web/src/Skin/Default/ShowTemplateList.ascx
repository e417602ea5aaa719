<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ShowTemplateList" %>
<asp:Repeater id="SkinList" runat="server"><ItemTemplate><asp:HyperLink id="SkinItem" runat="server" /> </ItemTemplate></asp:Repeater>
