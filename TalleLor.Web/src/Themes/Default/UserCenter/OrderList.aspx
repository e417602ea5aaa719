<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.UserCenter.OrderList" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/UserCenter/Ascx/UserMenu.ascx" TagName="UserMenu" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head runat="server"><title>我的订单</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:UserMenu ID="UserMenu1" runat="server" />
<table>
<tr><th>订单号</th><th>日期</th><th>金额</th><th>支付状态</th><th>订单状态</th><th></th></tr>
<asp:Repeater ID="POrderList" runat="server" DataSource="<%# ordersinfo %>" OnItemDataBound="POrderList_ItemDataBound" OnItemCommand="POrderList_ItemCommand">
<ItemTemplate><tr><td><asp:Literal ID="OrderId" runat="server" /></td><td><asp:Literal ID="OrderDate" runat="server" /></td><td><asp:Literal ID="Total" runat="server" /></td><td><asp:Literal ID="PaymentStatus" runat="server" /></td><td><asp:Literal ID="OrderState" runat="server" /></td><td><asp:HyperLink ID="Detail" runat="server">详情</asp:HyperLink> <asp:LinkButton ID="Cancle" runat="server">取消</asp:LinkButton></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<% int current = page < 1 ? 1 : page; %>
<div>共 <%= record %> 个订单 第 <%= current %>/<%= pagecount %> 页
<% if (current > 1) { %><a href="<%= GetPageUrl(1) %>">首页</a> <a href="<%= GetPageUrl(current - 1) %>">上一页</a><% } %>
<% if (current < pagecount) { %><a href="<%= GetPageUrl(current + 1) %>">下一页</a> <a href="<%= GetPageUrl(pagecount) %>">末页</a><% } %>
</div>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
