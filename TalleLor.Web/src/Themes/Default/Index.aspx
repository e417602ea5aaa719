<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Index" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/CategoryList.ascx" TagName="CategoryList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/SpecialList.ascx" TagName="SpecialList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/NewList.ascx" TagName="NewList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/NoticeList.ascx" TagName="NoticeList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/SalesList.ascx" TagName="SalesList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/ArticleList.ascx" TagName="ArticleList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Links.ascx" TagName="Links" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<%@ Register Assembly="TalleLor.Web.Component" Namespace="TalleLor.Web.Component" TagPrefix="tl" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<h3>商品分类</h3>
<uc:CategoryList ID="CategoryList1" runat="server" />
<h3>公告</h3>
<uc:NoticeList ID="NoticeList1" runat="server" pagesize="5" />
<h3>新品</h3>
<uc:NewList ID="NewList1" runat="server" pagesize="10" titlemaxlength="20" />
<h3>热卖</h3>
<uc:SalesList ID="SalesList1" runat="server" pagesize="10" titlemaxlength="20" />
<h3>特价</h3>
<uc:SpecialList ID="SaleProductList1" runat="server" pagesize="10" titlemaxlength="20" />
<tl:WebSkin ID="WebSkin1" runat="server" skinname="ProductsByCategory" showid="1" pagesize="10" />
<tl:WebSkin ID="WebSkin2" runat="server" skinname="ProductsByCategory" showid="2" pagesize="10" />
<h3>文章</h3>
<uc:ArticleList ID="ArticleList1" runat="server" pagesize="5" />
<h3>友情链接</h3>
<uc:Links ID="Links1" runat="server" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
