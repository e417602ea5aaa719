<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.UserCenter.UserOrdersInfo" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/UserCenter/Ascx/UserMenu.ascx" TagName="UserMenu" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head id="Head1" runat="server"><title>订单详情</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:UserMenu ID="UserMenu2" runat="server" />
<div>订单号 <%= ordersinfo.OrderId %> 日期 <%= ordersinfo.OrderDate %> 状态 <%= TalleLor.BLL.Orders.GetOrderState(ordersinfo.OrderState) %> <%= TalleLor.BLL.Orders.GetPayState(ordersinfo.PaymentStatus) %></div>
<div>收货人 <%= Server.HtmlEncode(ordersinfo.ConsigneeName) %> <%= Server.HtmlEncode(ordersinfo.Address) %> <%= Server.HtmlEncode(ordersinfo.PostCode) %> <%= Server.HtmlEncode(ordersinfo.Phone) %> <%= Server.HtmlEncode(ordersinfo.Moblie) %></div>
<div>配送方式 <%= Server.HtmlEncode(ordersinfo.ShippingName) %> 支付方式 <%= Server.HtmlEncode(ordersinfo.PaymentName) %> <asp:Literal ID="ShipName" runat="server" /></div>
<table>
<tr><th>商品</th><th>属性</th><th>数量</th><th>单价</th><th>小计</th></tr>
<asp:Repeater ID="RProductList" runat="server" OnItemDataBound="RProductList_ItemDataBound">
<ItemTemplate><tr><td><asp:HyperLink ID="ProductName" runat="server" /></td><td><asp:Literal ID="Extent" runat="server" /></td><td><asp:Literal ID="Quantity" runat="server" /></td><td><asp:Literal ID="SalePrice" runat="server" /></td><td><asp:Literal ID="SmallPlan" runat="server" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<div>共 <asp:Literal ID="ProductCount" runat="server" /> 件 商品金额 <asp:Literal ID="SumTotal" runat="server" /> 运费 <%= TalleLor.Config.ThemeConfig.GetMoneySign(ordersinfo.Freight) %> 订单总额 <%= TalleLor.Config.ThemeConfig.GetMoneySign(ordersinfo.Total) %></div>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
