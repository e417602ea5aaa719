<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminComment" %>
<html>
<head><title>商品评论</title></head>
<body>
<form id="Form1" runat="server">
<p>关键字：<input id="KeyWords" type="text" runat="server" />
<asp:DropDownList ID="IsPass" runat="server">
<asp:ListItem Value="0">所有评论</asp:ListItem>
<asp:ListItem Value="1">已审核</asp:ListItem>
<asp:ListItem Value="2">未审核</asp:ListItem>
</asp:DropDownList>
<input id="Search" type="button" value="搜索" runat="server" /></p>
<asp:DataGrid ID="li" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="15">
<Columns>
<asp:BoundColumn DataField="CommentID" HeaderText="编号" />
<asp:BoundColumn DataField="NickName" HeaderText="昵称" />
<asp:TemplateColumn HeaderText="内容"><ItemTemplate><asp:TextBox ID="content" runat="server" TextMode="MultiLine" ReadOnly="true" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="GoodsName" HeaderText="商品" />
<asp:TemplateColumn HeaderText="回复"><ItemTemplate><asp:HyperLink ID="Reply" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="JoinDate" HeaderText="日期" />
<asp:ButtonColumn CommandName="check" DataTextField="ShowType" HeaderText="审核" />
<asp:TemplateColumn HeaderText="删除"><ItemTemplate><asp:LinkButton ID="del" runat="server" CommandName="del" Text="删除" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
