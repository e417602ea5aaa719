<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminArticle" %>
<html>
<head><title>文章管理</title></head>
<body>
<form id="Form1" runat="server">
<p>类别：<asp:DropDownList ID="ArticleClass" runat="server" />
标题：<asp:TextBox ID="Title" runat="server" /> <asp:Button ID="Search" runat="server" Text="搜索" /></p>
<asp:DataGrid ID="ArticleList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true">
<Columns>
<asp:BoundColumn DataField="Title" HeaderText="标题" />
<asp:ButtonColumn CommandName="IsTop" HeaderText="置顶" />
<asp:BoundColumn DataField="JoinDate" HeaderText="时间" />
<asp:ButtonColumn CommandName="Up" Text="上移" />
<asp:ButtonColumn CommandName="Down" Text="下移" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="修改" /> <asp:LinkButton ID="Del" runat="server" CommandName="Del" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="AddArticle.aspx">添加文章</a></p>
</form>
</body>
</html>
