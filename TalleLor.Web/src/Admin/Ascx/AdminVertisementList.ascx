<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AdminVertisementList" %>
<html>
<head><title>广告</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="AList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn HeaderText="广告方式" />
<asp:BoundColumn HeaderText="位置" />
<asp:BoundColumn HeaderText="开始" />
<asp:BoundColumn HeaderText="结束" />
<asp:ButtonColumn CommandName="isshow" HeaderText="显示" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:HyperLink ID="del" runat="server" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="AdminVertisementEdit.aspx">添加广告</a></p>
</form>
</body>
</html>
