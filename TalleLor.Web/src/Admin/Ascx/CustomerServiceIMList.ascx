<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.CustomerServiceIMList" %>
<html>
<head><title>在线客服</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="IMList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="编号" />
<asp:BoundColumn DataField="IMType" HeaderText="类型" />
<asp:BoundColumn DataField="IMNumber" HeaderText="号码" />
<asp:BoundColumn DataField="IMName" HeaderText="名称" />
<asp:BoundColumn DataField="ImageTip" HeaderText="提示" />
<asp:BoundColumn DataField="ShowMode" HeaderText="图标" />
<asp:ButtonColumn DataTextField="IsShow" CommandName="Show" HeaderText="显示" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:LinkButton ID="del" runat="server" CommandName="del" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="AdminCustomerServiceIM.aspx?op=1">添加</a></p>
</form>
</body>
</html>
