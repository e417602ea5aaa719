<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.ProductCategory" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head><title>商品分类</title></head>
<body>
<form id="form1" runat="server">
<p>上级分类：<asp:DropDownList ID="ParentId" runat="server" /><cc1:HelpTip ID="HelpTip3" runat="server" /></p>
<p>分类名称：<asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name" ErrorMessage="请输入分类名称" /></p>
<p>分类属性：<asp:CheckBoxList ID="CategorySet" runat="server" RepeatDirection="Horizontal" /><cc1:HelpTip ID="HelpTip4" runat="server" /></p>
<p>排序：<asp:TextBox ID="Sequence" runat="server" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Sequence" ErrorMessage="请输入排序" /></p>
<p>关键字：<asp:TextBox ID="Keywords" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="Keywords" ErrorMessage="请输入关键字" /></p>
<p>描述：<asp:TextBox ID="Description" runat="server" TextMode="MultiLine" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Description" ErrorMessage="请输入描述" /></p>
<p><cc1:Submit ID="Save" runat="server" Text="保存" /></p>
</form>
</body>
</html>
