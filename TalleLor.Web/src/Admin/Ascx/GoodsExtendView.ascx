<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GoodsExtendView" %>
<html>
<head><title>商品扩展属性</title></head>
<body>
<form id="form1" runat="server">
<p><a href="GoodsExtend.aspx?op=1">添加扩展属性</a></p>
<asp:DataGrid ID="ExtendList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Name" HeaderText="名称" />
<asp:BoundColumn DataField="ValueMode" HeaderText="取值方式" />
<asp:BoundColumn DataField="Values" HeaderText="可选值" />
<asp:BoundColumn DataField="GoodsClassIDs" HeaderText="商品类别" />
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:LinkButton runat="server" CommandName="Up" Text="上移" /> <asp:LinkButton runat="server" CommandName="Down" Text="下移" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:HyperLink ID="delete" runat="server" Text="删除" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
