<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ArticleShow" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ArticleClassList" Src="ArticleClassList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ArticleNavigation" Src="ArticleNavigation.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title><asp:Literal id="HeaderTitle" runat="server" /></title>
<meta name="keywords" content="<asp:Literal id="HeaderKeyWords" runat="server" />" />
<meta name="description" content="<asp:Literal id="HeaderDescription" runat="server" />" /></head>
<body>
<form id="Form1" runat="server">
<uc1:MainHeader id="MainHeader1" runat="server" />
<uc1:ArticleClassList id="ArticleClassList1" runat="server" />
<uc1:ArticleNavigation id="ArticleNavigation1" runat="server" />
<h1><asp:Literal id="ArticleTitle" runat="server" /></h1>
<div><asp:Literal id="ArticleJoinDate" runat="server" /> <asp:Literal id="BrowseTime" runat="server" /></div>
<div><asp:Literal id="ArticleContent" runat="server" /></div>
<asp:HyperLink id="ArticleList" runat="server">信息中心</asp:HyperLink>
<uc1:Footer id="MainFooter1" runat="server" />
</form>
</body>
</html>
