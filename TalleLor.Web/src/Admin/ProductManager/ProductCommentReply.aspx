<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.ProductCommentReply" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>回复评论</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>Email</td><td><asp:Literal ID="Email" runat="server" /></td></tr>
<tr><td>商品</td><td><asp:HyperLink ID="ProductName" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Literal ID="JoinDate" runat="server" /></td></tr>
<tr><td>评论</td><td><asp:TextBox ID="Comment" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>回复</td><td><asp:TextBox ID="Reply" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
<tr><td>首页显示</td><td><asp:CheckBox ID="IsIndex" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Submit" runat="server" Text="回复" OnClick="Submit_Click" /></td></tr>
</table>
</form>
</body>
</html>
