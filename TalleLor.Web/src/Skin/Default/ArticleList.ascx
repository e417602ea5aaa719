<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ArticleList" %>
<div>
<asp:HyperLink id="ArticleClassName" runat="server" /> <asp:HyperLink id="ArticleClassLink" runat="server">更多</asp:HyperLink>
<asp:Repeater id="ArticleDataList" runat="server"><ItemTemplate><div><asp:HyperLink id="ArticleTitle" runat="server" /> <asp:Literal id="JoinDate" runat="server" /></div></ItemTemplate></asp:Repeater>
</div>
