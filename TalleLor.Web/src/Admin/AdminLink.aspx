<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminLink" %>
<html>
<head><title>友情链接</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="dgLink" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:BoundColumn DataField="LinkID" HeaderText="编号" />
<asp:TemplateColumn HeaderText="名称"><ItemTemplate><asp:Label ID="linkName" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="类型"><ItemTemplate><asp:Label ID="linkType" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="地址"><ItemTemplate><asp:Label ID="linkUrl" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Up" Text="上移" />
<asp:ButtonColumn CommandName="Down" Text="下移" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="Edit" runat="server" /> <asp:LinkButton ID="Del" runat="server" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="AddLink.aspx">添加友情链接</a></p>
</form>
</body>
</html>
