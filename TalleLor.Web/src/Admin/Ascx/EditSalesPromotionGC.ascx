<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EditSalesPromotionGC" %>
<html>
<head><title>赠送礼券</title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="ResultList" runat="server" AutoGenerateColumns="false" OnItemCommand="ResultList_ItemCommand">
<Columns>
<asp:BoundColumn DataField="GCNumber" HeaderText="礼券编号" />
<asp:BoundColumn DataField="GCName" HeaderText="礼券名称" />
<asp:BoundColumn DataField="MinConsumeMoney" HeaderText="最低消费金额" />
<asp:ButtonColumn CommandName="del" Text="删除" />
</Columns>
</asp:DataGrid>
<p>礼券：<asp:DropDownList ID="GCID" runat="server" /></p>
<p>最低消费金额：<asp:TextBox ID="MinConsumeMoney" runat="server" /></p>
<p><asp:Button ID="Add" runat="server" Text="添加" OnClick="Add_Click" /></p>
</form>
</body>
</html>
