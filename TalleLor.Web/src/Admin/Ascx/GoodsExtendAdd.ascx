<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.GoodsExtendAdd" %>
<html>
<head><title>商品扩展属性</title></head>
<body>
<form id="form1" runat="server">
<p>名称：<asp:TextBox ID="name" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请填写名称" /></p>
<p><asp:CheckBox ID="isUserOperate" runat="server" Text="供用户购物时选择" /></p>
<p>商品类别：<asp:CheckBoxList ID="goodsClass" runat="server" /></p>
<p>可搜索：<asp:RadioButton ID="searchTrue" runat="server" GroupName="search" Text="是" />
<asp:RadioButton ID="searchFalse" runat="server" GroupName="search" Text="否" /></p>
<p>取值方式：<asp:RadioButtonList ID="valueMode" runat="server" /></p>
<p>输入框：<asp:RadioButton ID="singleLine" runat="server" GroupName="line" Text="单行" />
<asp:RadioButton ID="multiLine" runat="server" GroupName="line" Text="多行" /></p>
<p>可选值（每行一个）：<asp:TextBox ID="values" runat="server" TextMode="MultiLine" /></p>
<p>说明：<asp:TextBox ID="explan" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="submit" runat="server" Text="添加" /></p>
</form>
</body>
</html>
