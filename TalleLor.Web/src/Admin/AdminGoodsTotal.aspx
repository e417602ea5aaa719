<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminGoodsTotal" %>
<html>
<head><title>商品销售统计</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="GoodsName" HeaderText="商品" />
<asp:TemplateColumn><ItemTemplate><asp:Image ID="img" runat="server" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label ID="errorMessage" runat="server" Visible="false" />
</form>
</body>
</html>
