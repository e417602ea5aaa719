<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.CategoryAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>商品分类</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>上级分类</td><td><asp:DropDownList ID="ParentId" runat="server" AppendDataBoundItems="true"><asp:ListItem Value="0">顶级分类</asp:ListItem></asp:DropDownList><cc1:HelpTip ID="HelpTip3" runat="server" Text="不选为顶级分类" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name" ErrorMessage="请输入名称" /></td></tr>
<tr><td>设置</td><td><asp:CheckBoxList ID="CategorySet" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">显示</asp:ListItem><asp:ListItem>推荐</asp:ListItem><asp:ListItem>热门</asp:ListItem><asp:ListItem>新</asp:ListItem></asp:CheckBoxList><cc1:HelpTip ID="HelpTip4" runat="server" Text="分类标记" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="Sequence" runat="server" Text="0" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="Keywords" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="Keywords" AllowEmpty="true" ErrorMessage="关键字" /></td></tr>
<tr><td>描述</td><td><asp:TextBox ID="Description" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Description" AllowEmpty="true" ErrorMessage="描述" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
