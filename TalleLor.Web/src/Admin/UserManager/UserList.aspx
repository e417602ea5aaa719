<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.UserManager.UserList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员</title></head>
<body>
<form id="form1" runat="server">
<p><asp:DropDownList ID="GroupId" runat="server" />
<asp:DropDownList ID="UserState" runat="server"><asp:ListItem Value="-1">所有状态</asp:ListItem><asp:ListItem Value="0">正常</asp:ListItem><asp:ListItem Value="1">禁用</asp:ListItem></asp:DropDownList>
关键字 <asp:TextBox ID="Searchkey" runat="server" /> <asp:Button ID="Search" runat="server" Text="搜索" OnClick="Search_Click" /></p>
<cc1:PageGrid ID="PageUser" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageUser_RowDataBound" OnRowCommand="PageUser_RowCommand">
<Columns>
<asp:BoundField HeaderText="用户名" DataField="Name" />
<asp:BoundField HeaderText="Email" DataField="Email" />
<asp:TemplateField HeaderText="会员组"><ItemTemplate><asp:Literal ID="UserGroup" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="积分" DataField="Integral" />
<asp:TemplateField HeaderText="正常"><ItemTemplate><cc1:StatePic ID="State" runat="server" CommandName="State" CommandArgument='<%# Eval("UserId") %>' AlternateText="正常" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
