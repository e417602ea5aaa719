<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ReplyComment" %>
<html>
<head><title>回复评论</title></head>
<body>
<form id="Form1" runat="server">
<p>评论：<asp:Literal ID="Content" runat="server" /></p>
<p>回复：<asp:TextBox ID="ReplyContent" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Save" runat="server" Text="回复" OnClick="Save_Click" /></p>
</form>
</body>
</html>
