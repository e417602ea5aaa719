<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ArticleCenter" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ArticleClassList" Src="ArticleClassList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ArticleCenterList" Src="ArticleCenterList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<h1><asp:Literal id="HeaderTitle" runat="server" /></h1>
<asp:Literal id="HeaderBulletinDate" runat="server" />
<uc1:ArticleClassList id="ArticleClassList" runat="server" />
<uc1:ArticleCenterList id="ArticleCenterList" runat="server" />
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
