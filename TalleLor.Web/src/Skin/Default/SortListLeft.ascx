<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SortListLeft" %>
<div>
<a id="ParentName" runat="server"></a>
<asp:Repeater id="GoodsClassList" runat="server"><ItemTemplate><div><a id="ClassName" runat="server"></a> <asp:HyperLink id="ArticleClassRss" runat="server">RSS</asp:HyperLink><asp:Panel id="ChildClass" runat="server" /></div></ItemTemplate></asp:Repeater>
</div>
