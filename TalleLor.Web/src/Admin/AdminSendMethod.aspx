<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminSendMethod" %>
<html>
<head><title>配送方式</title></head>
<body>
<form id="Form1" runat="server">
<p><a href="AddSendMethod.aspx">添加配送方式</a></p>
<asp:DataGrid ID="ListData" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="SendMethodName" HeaderText="名称" />
<asp:BoundColumn DataField="SendMethodMoney" HeaderText="运费" />
<asp:BoundColumn DataField="SendMethodArea" HeaderText="配送区域" />
<asp:ButtonColumn CommandName="IsDefault" DataTextField="IsDefault" HeaderText="默认" />
<asp:ButtonColumn CommandName="IsDisabled" DataTextField="IsDisabled" HeaderText="停用" />
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><asp:LinkButton runat="server" CommandName="Up" Text="上移" /> <asp:LinkButton runat="server" CommandName="Down" Text="下移" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="修改" /> <asp:LinkButton ID="Del" runat="server" CommandName="Del" Text="删除" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
