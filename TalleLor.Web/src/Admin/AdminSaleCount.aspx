<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminSaleCount" %>
<html>
<head><title>商品销售排行</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="ListData" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="20">
<Columns>
<asp:HyperLinkColumn DataTextField="GoodsName" HeaderText="商品名称" SortExpression="GoodsName" Target="_blank" />
<asp:BoundColumn DataField="GoodsNumber" HeaderText="货号" SortExpression="GoodsNumber" />
<asp:BoundColumn DataField="BargainCount" HeaderText="销售数量" SortExpression="BargainCount" />
<asp:BoundColumn DataField="ViewCount" HeaderText="浏览次数" SortExpression="ViewCount" />
<asp:BoundColumn DataField="MemberPrice" HeaderText="会员价" SortExpression="MemberPrice" />
<asp:BoundColumn DataField="GoodsCount" HeaderText="库存" SortExpression="GoodsCount" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
