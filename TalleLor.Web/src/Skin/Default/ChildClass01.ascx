<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ChildClass" %>
<asp:Repeater id="ClassList" runat="server"><ItemTemplate> <a id="ClassName" runat="server"></a></ItemTemplate></asp:Repeater>
