<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminOrderForm" %>
<html>
<head><title>订单</title></head>
<body>
<form id="Form1" runat="server">
<p>订单号：<asp:TextBox ID="OrderFormNum" runat="server" />
日期：<asp:TextBox ID="JoinDate1" runat="server" /> 至 <asp:TextBox ID="JoinDate2" runat="server" />
状态：<asp:DropDownList ID="OrderState" runat="server" />
<asp:Button ID="SearchOrder" runat="server" Text="搜索" />
每页：<asp:DropDownList ID="countList" runat="server" /></p>
<asp:DataGrid ID="ListOrder" runat="server" AutoGenerateColumns="false" AllowPaging="true">
<Columns>
<asp:TemplateColumn><HeaderTemplate><asp:CheckBox ID="CheckAll" runat="server" /></HeaderTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="OrderFormID" HeaderText="编号" ReadOnly="true" />
<asp:BoundColumn DataField="CName" HeaderText="收货人" ReadOnly="true" />
<asp:BoundColumn DataField="OrderFormNum" HeaderText="订单号" />
<asp:BoundColumn DataField="UserName" HeaderText="会员" />
<asp:BoundColumn DataField="JoinDate" HeaderText="日期" />
<asp:BoundColumn DataField="GoodsMoney" HeaderText="金额" />
<asp:BoundColumn DataField="State" HeaderText="状态" />
<asp:EditCommandColumn EditText="修改" UpdateText="保存" CancelText="取消" HeaderText="操作" />
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="OrderDel" runat="server" CommandName="Del" Text="删除" /> <asp:HyperLink ID="OrderLink" runat="server" Text="查看" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="IsSuccess" HeaderText="支付" ReadOnly="true" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
