<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.Index" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="IndexLogin" Src="IndexLogin.ascx" %>
<%@ Register TagPrefix="uc1" TagName="IndexBulletin" Src="IndexBulletin.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ShowResearch" Src="ShowResearch.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SellList" Src="SellList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GoodsSortList" Src="GoodsSortList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ArticleList" Src="ArticleList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SaleGoods" Src="SaleGoods.ascx" %>
<%@ Register TagPrefix="uc1" TagName="RecommendGoods" Src="RecommendGoods.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NewGoods" Src="NewGoods.ascx" %>
<%@ Register TagPrefix="uc1" TagName="FriendLink" Src="FriendLink.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ImageLink" Src="ImageLink.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" IsShowLogin="false" />
<uc1:IndexLogin id="IndexLogin" runat="server" />
<uc1:IndexBulletin id="IndexBulletin" runat="server" />
<uc1:ShowResearch id="Showresearch2" runat="server" />
<uc1:SellList id="SellList" runat="server" />
<uc1:GoodsSortList id="GoodsSortList" runat="server" />
<uc1:ArticleList id="ArticleList" runat="server" />
<uc1:SaleGoods id="SaleGoods" runat="server" />
<uc1:RecommendGoods id="RecommendGoods" runat="server" />
<uc1:NewGoods id="NewGoods" runat="server" />
<uc1:FriendLink id="FriendLink" runat="server" />
<uc1:ImageLink id="ImageLink" runat="server" />
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
