<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ViewResearchItems" %>
<html>
<head><title>调查选项</title></head>
<body>
<asp:DataGrid ID="itemList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="编号" />
<asp:BoundColumn DataField="Content" HeaderText="选项" />
<asp:BoundColumn DataField="IsShow" HeaderText="显示" />
<asp:BoundColumn DataField="IsSelected" HeaderText="默认选中" />
<asp:BoundColumn DataField="ChooseCount" HeaderText="票数" />
<asp:TemplateColumn><ItemTemplate><a href='ResearchItem.aspx?op=1&amp;cid=<%# Eval("ResearchID") %>&amp;ResearchItemID=<%# Eval("ID") %>'>修改</a>
<a href='ResearchItem.aspx?op=1&amp;dt=1&amp;cid=<%# Eval("ResearchID") %>&amp;ResearchItemID=<%# Eval("ID") %>' onclick="return confirm('您确定要删除吗？')">删除</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p><asp:HyperLink ID="add" runat="server" Text="添加选项" /> | <a href="Research.aspx">调查列表</a></p>
</body>
</html>
