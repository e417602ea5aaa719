<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GoodsProviderView" %>
<html>
<head><title>供货商</title>
<script type="text/javascript">var msg = ['您确定要删除此供货商吗？'];</script>
</head>
<body>
<form id="form1" runat="server">
<p><a href="GoodsProvider.aspx?op=1">添加供货商</a></p>
<asp:DataGrid ID="providerList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="15" ShowFooter="true">
<Columns>
<asp:BoundColumn DataField="RealName" HeaderText="名称" />
<asp:BoundColumn DataField="Tel" HeaderText="电话" />
<asp:BoundColumn DataField="QQ" HeaderText="QQ" />
<asp:BoundColumn DataField="MSN" HeaderText="MSN" />
<asp:BoundColumn DataField="EMail" HeaderText="Email" />
<asp:BoundColumn DataField="HomePage" HeaderText="主页" />
<asp:TemplateColumn HeaderText="加密"><ItemTemplate><asp:LinkButton ID="isEncrypt" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:HyperLink ID="del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
