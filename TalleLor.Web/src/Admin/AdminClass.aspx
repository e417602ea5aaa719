<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminClass" %>
<html>
<head><title>商品类别</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="AddClass.aspx">添加类别</a></p>
<asp:DataGrid ID="ListClass" runat="server" AutoGenerateColumns="false" ShowFooter="true">
<Columns>
<asp:BoundColumn DataField="ClassID" HeaderText="编号" />
<asp:BoundColumn DataField="Child" HeaderText="子类数" />
<asp:BoundColumn DataField="Depth" HeaderText="级别" />
<asp:BoundColumn DataField="Orders" HeaderText="排序" />
<asp:BoundColumn DataField="ParentID" HeaderText="上级编号" />
<asp:BoundColumn DataField="ClassName" HeaderText="类别名称" />
<asp:ButtonColumn CommandName="Up" Text="上移" />
<asp:ButtonColumn CommandName="Down" Text="下移" />
<asp:TemplateColumn><ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="修改" NavigateUrl='<%# "AddClass.aspx?id=" + DataBinder.Eval(Container.DataItem, "ClassID") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Del" Text="删除" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
