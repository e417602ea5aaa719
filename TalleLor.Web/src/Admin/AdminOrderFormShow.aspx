<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminOrderFormShow" %>
<html>
<head><title>订单详情</title></head>
<body>
<form id="Form1" runat="server">
<p>订单号：<asp:Literal ID="OrderFormNum" runat="server" /> 日期：<asp:Literal ID="JoinDate" runat="server" /></p>
<table>
<tr><th>货号</th><th>商品名称</th><th>单位</th><th>数量</th><th>市场价</th><th>会员价</th><th>小计</th><th>供货商</th></tr>
<asp:Repeater ID="ListGoods" runat="server">
<ItemTemplate>
<tr><td><asp:Literal ID="GoodsNumber" runat="server" /></td><td><asp:Literal ID="GoodsName" runat="server" /></td><td><asp:Literal ID="GoodsUnit" runat="server" /></td><td><asp:Literal ID="GoodsCount" runat="server" /></td><td><asp:Literal ID="MarketPrice" runat="server" /></td><td><asp:Literal ID="MemberPrice" runat="server" /></td><td><asp:Literal ID="GoodsCountMoney" runat="server" /></td><td><asp:Literal ID="provider" runat="server" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<p>商品金额：<asp:Literal ID="GoodsMoney" runat="server" /> 运费：<asp:Literal ID="SendMethodMoney" runat="server" /> 订单金额：<asp:Literal ID="OrderFormMoney" runat="server" /></p>
<p>收货人：<asp:Literal ID="CName" runat="server" /> Email：<asp:Literal ID="CEmail" runat="server" /> 电话：<asp:Literal ID="CTelephone" runat="server" /> 邮编：<asp:Literal ID="CZipCode" runat="server" /></p>
<p>地址：<asp:Literal ID="CAddress" runat="server" /></p>
<p>支付方式：<asp:Literal ID="PayMentName" runat="server" /> 配送方式：<asp:Literal ID="SendMethodName" runat="server" /></p>
<p>备注：<asp:Literal ID="Remark" runat="server" /></p>
<p><asp:Literal ID="InvoiceInfo" runat="server" /></p>
</form>
</body>
</html>
