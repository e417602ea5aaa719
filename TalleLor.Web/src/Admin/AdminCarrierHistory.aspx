<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminCarrierHistory" %>
<html>
<head><title>取货历史</title></head>
<body>
<form id="Form1" runat="server">
<p>取货日期：<asp:TextBox ID="RequestTime1" runat="server" /> 至 <asp:TextBox ID="RequestTime2" runat="server" />
每页：<asp:DropDownList ID="countList" runat="server" />
<input type="submit" value="查询" /></p>
<p><asp:Literal ID="CarrierFormCount" runat="server" /> <asp:Literal ID="MonthMoney" runat="server" /></p>
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true">
<Columns>
<asp:BoundColumn DataField="FeederID" HeaderText="供货商编号" />
<asp:BoundColumn DataField="RequestTime" HeaderText="取货时间" />
<asp:BoundColumn DataField="FeederName" HeaderText="供货商" />
<asp:BoundColumn DataField="GoodsCount" HeaderText="数量" />
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink ID="OrderLink" runat="server" Text="查看" /> <asp:HyperLink ID="DownLoadLink" runat="server" Text="下载" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label ID="errorMessage" runat="server" Visible="false" />
</form>
</body>
</html>
