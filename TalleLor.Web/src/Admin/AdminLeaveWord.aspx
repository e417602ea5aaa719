<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminLeaveWord" %>
<html>
<head><title>留言管理</title></head>
<body>
<form id="Form1" runat="server">
<p>关键字：<input type="text" id="Keywords" runat="server" />
<asp:DropDownList ID="State" runat="server">
<asp:ListItem Value="0" Text="全部" />
<asp:ListItem Value="1" Text="已回复" />
<asp:ListItem Value="2" Text="未回复" />
</asp:DropDownList>
<input type="button" id="Search" runat="server" value="搜索" /></p>
<asp:DataGrid ID="li" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:BoundColumn DataField="NickName" HeaderText="昵称" />
<asp:BoundColumn DataField="Email" HeaderText="Email" />
<asp:TemplateColumn HeaderText="留言">
<ItemTemplate><asp:TextBox ID="Content" runat="server" TextMode="MultiLine" ReadOnly="true" /></ItemTemplate>
</asp:TemplateColumn>
<asp:BoundColumn DataField="LeaveDate" HeaderText="时间" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="Reply" runat="server" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
