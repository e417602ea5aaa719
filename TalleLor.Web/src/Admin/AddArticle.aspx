<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddArticle" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>文章</title></head>
<body>
<form runat="server">
<p>标题：<asp:TextBox ID="Title" runat="server" /></p>
<p>类别：<asp:DropDownList ID="ParentID" runat="server" /></p>
<p>关键字：<asp:TextBox ID="KeyWord" runat="server" /></p>
<p>描述：<asp:TextBox ID="Description" runat="server" TextMode="MultiLine" /></p>
<p>内容：<tl:HtmlEditor ID="Content" runat="server" Location=".." /></p>
<p><asp:CheckBox ID="IsTop" runat="server" Text="置顶" /></p>
<p><asp:Button ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></p>
</form>
</body>
</html>
