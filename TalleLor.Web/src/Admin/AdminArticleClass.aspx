<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminArticleClass" %>
<html>
<head><title>文章类别</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="ListArticleClass" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="ClassName" HeaderText="类别" />
<asp:BoundColumn DataField="Amount" HeaderText="文章数" />
<asp:ButtonColumn CommandName="IsShow" HeaderText="显示" />
<asp:ButtonColumn CommandName="Up" Text="上移" />
<asp:ButtonColumn CommandName="Down" Text="下移" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="修改" /> <asp:LinkButton ID="Del" runat="server" CommandName="Del" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="AddArticleClass.aspx">添加类别</a></p>
</form>
</body>
</html>
