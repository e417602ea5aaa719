<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.UserSendAdress" %>
<html>
<head><title>收货地址</title></head>
<body>
<asp:DataGrid ID="consigneeList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="CName" HeaderText="收货人" />
<asp:BoundColumn DataField="CAddress" HeaderText="地址" />
<asp:BoundColumn DataField="CZipCode" HeaderText="邮编" />
<asp:BoundColumn DataField="CTelephone" HeaderText="电话" />
<asp:BoundColumn DataField="CEmail" HeaderText="Email" />
</Columns>
</asp:DataGrid>
</body>
</html>
