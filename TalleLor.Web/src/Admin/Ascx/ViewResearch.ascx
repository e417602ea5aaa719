<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ViewResearch" %>
<html>
<head><title>调查</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="ListResearch" runat="server" AutoGenerateColumns="false" ShowFooter="true">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="编号" />
<asp:BoundColumn DataField="Name" HeaderText="调查" />
<asp:BoundColumn DataField="JoinDate" HeaderText="时间" />
<asp:ButtonColumn DataTextField="IsShow" CommandName="IsShow" HeaderText="显示" />
<asp:BoundColumn HeaderText="选项数" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="ResearchItems" runat="server" Text="选项" /> <asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:HyperLink ID="delete" runat="server" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><a href="Research.aspx?op=1">添加调查</a> | <a href="ResearchItem.aspx?op=1">添加调查选项</a></p>
</form>
</body>
</html>
