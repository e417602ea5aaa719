<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EditSalesPromotionDiscount" %>
<html>
<head><title>打折优惠</title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="ResultList" runat="server" AutoGenerateColumns="false" OnItemCommand="ResultList_ItemCommand">
<Columns>
<asp:BoundColumn DataField="MinConsumeMoney" HeaderText="最低消费金额" />
<asp:BoundColumn DataField="Re" HeaderText="折扣（%）" />
<asp:ButtonColumn CommandName="del" Text="删除" />
</Columns>
</asp:DataGrid>
<p>最低消费金额：<asp:TextBox ID="MinConsumeMoney" runat="server" /></p>
<p>折扣（%）：<asp:TextBox ID="Discount" runat="server" /></p>
<p><asp:Button ID="Add" runat="server" Text="添加" OnClick="Add_Click" /></p>
</form>
</body>
</html>
