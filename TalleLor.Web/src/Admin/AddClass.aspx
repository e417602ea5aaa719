<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddClass" %>
<html>
<head><title>商品类别</title></head>
<body>
<form id="Form1" runat="server">
<p>类别名称（多个用逗号隔开）：<asp:TextBox ID="ClassName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ClassName" ErrorMessage="请填写类别名称" /></p>
<p>所属类别：<asp:DropDownList ID="ListClass" runat="server" /></p>
<p>促销策略：<asp:DropDownList ID="SPList" runat="server" /></p>
<p>显示：<asp:RadioButtonList ID="Hidden" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1">显示</asp:ListItem>
<asp:ListItem Value="0">隐藏</asp:ListItem>
</asp:RadioButtonList></p>
<p>类别模板：<asp:DropDownList ID="TemplateClass" runat="server" /></p>
<p>相关文章类别：<asp:DropDownList ID="ArticleClassID" runat="server" /></p>
<p><asp:Button ID="AddClasss" runat="server" Text="添加类别" OnClick="AddClasss_Click" /></p>
</form>
</body>
</html>
