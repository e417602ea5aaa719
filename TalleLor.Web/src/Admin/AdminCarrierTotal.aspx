<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminCarrierTotal" %>
<html>
<head><title>取货统计</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Label ID="Label1" runat="server" /> <asp:Label ID="Label2" runat="server" /></p>
<p><asp:Button ID="CarrierStat" runat="server" Text="统计" /> <asp:Button ID="DownLoad" runat="server" Text="下载取货单" /> <asp:Button ID="ReDownLoad" runat="server" Text="再次下载取货单" /></p>
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="FeederName" HeaderText="供货商" />
<asp:BoundColumn DataField="GoodsID" HeaderText="商品编号" />
<asp:BoundColumn DataField="GoodsName" HeaderText="商品名称" />
<asp:BoundColumn DataField="GoodsCount" HeaderText="数量" />
<asp:BoundColumn DataField="basePrice" HeaderText="进货价" />
<asp:BoundColumn DataField="MemberPrice" HeaderText="会员价" />
</Columns>
</asp:DataGrid>
<asp:Label ID="errorMessage" runat="server" Visible="false" />
</form>
</body>
</html>
