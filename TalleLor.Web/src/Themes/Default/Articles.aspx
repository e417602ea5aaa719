<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Articles" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/ArticleCategory.ascx" TagName="ArticleCategory" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="tl" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:ArticleCategory ID="ArticleCategory1" runat="server" />
<tl:PageRepeater ID="PArticlesList" runat="server" OnItemDataBound="PArticlesList_ItemDataBound">
<ItemTemplate><div><asp:HyperLink ID="AritclesTitle" runat="server" /> <asp:Literal ID="JoinDate" runat="server" /></div></ItemTemplate>
</tl:PageRepeater>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
