<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminOrderTotal" %>
<html>
<head><title>订单统计</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Literal ID="OrderFormCount" runat="server" /> <asp:Literal ID="MonthMoney" runat="server" /></p>
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Count" HeaderText="时间" />
<asp:TemplateColumn><ItemTemplate><asp:Image ID="img" runat="server" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label ID="errorMessage" runat="server" Visible="false" />
</form>
</body>
</html>
