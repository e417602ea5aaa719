<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.ShopConfirm" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head runat="server"><title>确认订单</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<h3>收货人</h3>
<div>姓名 <asp:Literal ID="Name" runat="server" /></div>
<div>地址 <asp:Literal ID="Address" runat="server" /></div>
<div>邮编 <asp:Literal ID="PostCode" runat="server" /></div>
<div>电话 <asp:Literal ID="Phone" runat="server" /></div>
<div>手机 <asp:Literal ID="Moblie" runat="server" /></div>
<div>邮箱 <asp:Literal ID="Email" runat="server" /></div>
<div>配送方式 <asp:Literal ID="Shipping" runat="server" /></div>
<div>支付方式 <asp:Literal ID="PayMent" runat="server" /></div>
<table>
<tr><th>商品</th><th>单价</th><th>数量</th><th>小计</th></tr>
<asp:Repeater ID="RProductList" runat="server" OnItemDataBound="RProductList_ItemDataBound">
<ItemTemplate><tr><td><asp:HyperLink ID="ProductName" runat="server" /> <asp:Literal ID="extend" runat="server" /></td><td><asp:Literal ID="SalePrice" runat="server" /></td><td><asp:Literal ID="ProductCount" runat="server" /></td><td><asp:Literal ID="Subtotal" runat="server" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<div>商品金额 <asp:Literal ID="Total" runat="server" /></div>
<div>运费 <asp:Literal ID="PayMentMoney" runat="server" /></div>
<div>订单总额 <asp:Literal ID="OrdersMoney" runat="server" /></div>
<asp:Button ID="Save" runat="server" Text="提交订单" OnClick="Save_Click" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
