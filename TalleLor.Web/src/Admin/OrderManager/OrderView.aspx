<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.OrderManager.OrderView" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>订单号</td><td><asp:Literal ID="OrderId" runat="server" /></td><td>时间</td><td><asp:Literal ID="OrderDate" runat="server" /></td></tr>
<tr><td>收货人</td><td><asp:Literal ID="ConsigneeName" runat="server" /></td><td>Email</td><td><asp:Literal ID="Email" runat="server" /></td></tr>
<tr><td>电话</td><td><asp:Literal ID="Phone" runat="server" /></td><td>手机</td><td><asp:Literal ID="Moblie" runat="server" /></td></tr>
<tr><td>支付方式</td><td><asp:Literal ID="PaymentName" runat="server" /></td><td>配送方式</td><td><asp:Literal ID="ShippingName" runat="server" /></td></tr>
<tr><td>地址</td><td><asp:Literal ID="Address" runat="server" /></td><td>邮编</td><td><asp:Literal ID="PostCode" runat="server" /></td></tr>
<tr><td>备注</td><td colspan="3"><asp:Literal ID="Remark" runat="server" /></td></tr>
</table>
<table>
<tr><th>商品</th><th>规格</th><th>数量</th><th>单价</th><th>小计</th></tr>
<asp:Repeater ID="RProductList" runat="server" OnItemDataBound="RProductList_ItemDataBound"><ItemTemplate>
<tr><td><asp:HyperLink ID="ProductName" runat="server" /></td><td><asp:Literal ID="Extent" runat="server" /></td><td><asp:Literal ID="Quantity" runat="server" /></td><td><asp:Literal ID="SalePrice" runat="server" /></td><td><asp:Literal ID="SmallPlan" runat="server" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>商品金额 <asp:Literal ID="SumTotal" runat="server" /> 运费 <asp:Literal ID="Freight" runat="server" /><asp:Literal ID="Literal3" runat="server" /> 总计 <asp:Literal ID="Total" runat="server" /></p>
<table>
<tr><td>订单状态</td><td><asp:RadioButtonList ID="OrderState" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">未确认</asp:ListItem><asp:ListItem Value="1">已确认</asp:ListItem><asp:ListItem Value="2">已付款</asp:ListItem><asp:ListItem Value="3">已取消</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>支付状态</td><td><asp:RadioButtonList ID="PaymentStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">未付款</asp:ListItem><asp:ListItem Value="1">已付款</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>配送公司</td><td><asp:TextBox ID="ShipName" runat="server" /></td></tr>
<tr><td>运单号</td><td><asp:TextBox ID="ShipOrderNumber" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
