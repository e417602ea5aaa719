<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ArticleList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>文章</title></head>
<body>
<form id="form1" runat="server">
关键字 <asp:TextBox ID="Keywords" runat="server" /> <asp:DropDownList ID="Hcid" runat="server" /> <asp:Button ID="Search" runat="server" Text="搜索" OnClick="Search_Click" />
<cc1:PageGrid ID="PageHelpList" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageHelpList_RowDataBound">
<Columns>
<asp:BoundField HeaderText="标题" DataField="Title" />
<asp:HyperLinkField HeaderText="分类" DataNavigateUrlFields="Cid" DataNavigateUrlFormatString="ArticleList.aspx?cid={0}" />
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="编辑" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
</form>
</body>
</html>
