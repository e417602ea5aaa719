<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.ShopCart" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head runat="server"><title>购物车</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<table>
<tr><th>商品</th><th>单价</th><th>数量</th><th>小计</th><th></th></tr>
<asp:Repeater ID="RProductList" runat="server" OnItemDataBound="RProductList_ItemDataBound" OnItemCommand="RProductList_ItemCommand">
<ItemTemplate><tr><td><asp:HyperLink ID="ProductName" runat="server" /> <asp:Literal ID="extend" runat="server" /></td><td><asp:Literal ID="SalePrice" runat="server" /></td><td><asp:TextBox ID="ProductCount" runat="server" /><asp:Button ID="Modify" runat="server" Text="修改" /></td><td><asp:Literal ID="Subtotal" runat="server" /></td><td><asp:LinkButton ID="Del" runat="server">删除</asp:LinkButton></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<div>共 <asp:Literal ID="SumCount" runat="server" /> 件 合计 <asp:Literal ID="Total" runat="server" /></div>
<div><asp:HyperLink ID="Shop" runat="server" NavigateUrl="~/Themes/Default/Index.aspx">继续购物</asp:HyperLink> <asp:HyperLink ID="Pay" runat="server">去结算</asp:HyperLink></div>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
