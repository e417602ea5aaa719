<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Reply" %>
<html>
<head><title>回复留言</title></head>
<body>
<form runat="server">
<p>留言：<asp:Literal ID="Content" runat="server" /></p>
<p>回复：<asp:TextBox ID="ReplyContent" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Save" runat="server" Text="回复" OnClick="Save_Click" /></p>
</form>
</body>
</html>
