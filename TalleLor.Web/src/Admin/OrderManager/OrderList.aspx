<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.OrderManager.OrderList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单</title></head>
<body>
<form id="form1" runat="server">
<p>关键字 <asp:TextBox ID="SearchKey" runat="server" />
<asp:DropDownList ID="OrderState" runat="server"><asp:ListItem Value="-1">所有状态</asp:ListItem><asp:ListItem Value="0">未确认</asp:ListItem><asp:ListItem Value="1">已确认</asp:ListItem><asp:ListItem Value="2">已付款</asp:ListItem><asp:ListItem Value="3">已取消</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="PaymentStatus" runat="server"><asp:ListItem Value="-1">所有支付状态</asp:ListItem><asp:ListItem Value="0">未付款</asp:ListItem><asp:ListItem Value="1">已付款</asp:ListItem></asp:DropDownList>
<asp:Button ID="Search" runat="server" Text="搜索" OnClick="Search_Click" /></p>
<cc1:PageGrid ID="PageOrderList" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageOrderList_RowDataBound">
<Columns>
<asp:BoundField HeaderText="订单号" DataField="OrderId" />
<asp:BoundField HeaderText="时间" DataField="OrderDate" />
<asp:BoundField HeaderText="收货人" DataField="ConsigneeName" />
<asp:BoundField HeaderText="金额" DataField="Total" />
<asp:TemplateField HeaderText="状态"><ItemTemplate><asp:Literal ID="OrderState" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="支付"><ItemTemplate><asp:Literal ID="PaymentName" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField><ItemTemplate><asp:HyperLink ID="View" runat="server" Text="查看" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
<p><asp:DropDownList ID="ProductState" runat="server" /> <asp:Button ID="Save" runat="server" Text="执行" OnClick="Save_Click" /></p>
</form>
</body>
</html>
