<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddArticleClass" %>
<html>
<head><title>文章类别</title></head>
<body>
<form id="Form1" runat="server">
<p>类别名：<asp:TextBox ID="ClassName" runat="server" /></p>
<p>上级类别：<asp:DropDownList ID="ParentID" runat="server" /></p>
<p><asp:CheckBox ID="IsShow" runat="server" Text="显示" Checked="true" /></p>
<p><asp:Button ID="AddClass" runat="server" Text="添加" /></p>
</form>
</body>
</html>
