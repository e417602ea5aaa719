<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.GoodsCenter" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GoodsSortList" Src="GoodsSortList.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GoodsCenterListTitle" Src="GoodsCenterListTitle.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GoodsCenterRight" Src="GoodsCenterRight.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:GoodsSortList id="GoodsList" runat="server" />
<uc1:GoodsCenterListTitle id="GoodsCenterListTitle1" runat="server" AllGoodsTitle="全部商品" GoodsAtSaleTitle="特价商品" RecommendGoodsTitle="推荐商品" />
<uc1:GoodsCenterRight id="GoodsCenterRight" runat="server" HaveDropDownList="false" />
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
