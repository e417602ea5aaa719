<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.GoodsList" %>
<html>
<head><title>商品列表</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="ListGoods" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><input id="cb" type="checkbox" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="GoodsName" HeaderText="商品名称" />
<asp:BoundColumn DataField="GoodsNumber" HeaderText="货号" />
<asp:BoundColumn DataField="SmallImgUrl" HeaderText="图片" />
<asp:BoundColumn DataField="MarketPrice" HeaderText="市场价" />
<asp:BoundColumn DataField="MemberPrice" HeaderText="会员价" />
<asp:BoundColumn DataField="GoodsCount" HeaderText="库存" />
<asp:BoundColumn DataField="GoodsID" HeaderText="编号" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
