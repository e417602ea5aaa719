<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EditSalesPromotionGoods" %>
<html>
<head><title>赠送商品</title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="ResultList" runat="server" AutoGenerateColumns="false" OnItemCommand="ResultList_ItemCommand">
<Columns>
<asp:BoundColumn DataField="GoodsID" HeaderText="商品编号" />
<asp:BoundColumn DataField="GoodsNumber" HeaderText="货号" />
<asp:BoundColumn DataField="GoodsName" HeaderText="商品名称" />
<asp:BoundColumn DataField="MinConsumeMoney" HeaderText="最低消费金额" />
<asp:BoundColumn DataField="AppendGoodsMoney" HeaderText="加价金额" />
<asp:ButtonColumn CommandName="del" Text="删除" />
</Columns>
</asp:DataGrid>
<p>商品编号：<asp:TextBox ID="GoodsID" runat="server" /> <asp:HyperLink ID="ChooseGoods" runat="server" Target="_blank" Text="查看商品" /></p>
<p>最低消费金额：<asp:TextBox ID="MinConsumeMoney" runat="server" /></p>
<p>加价金额：<asp:TextBox ID="AppendGoodsMoney" runat="server" /></p>
<p><asp:Button ID="Add" runat="server" Text="添加" OnClick="Add_Click" /></p>
</form>
</body>
</html>
