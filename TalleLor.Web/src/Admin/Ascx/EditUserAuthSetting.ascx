<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.EditUserAuthSetting" %>
<html>
<head><title>会员权限</title></head>
<body>
<form runat="server">
<p>Email：<asp:Label ID="email" runat="server" /> 会员组：<asp:Label ID="groupName" runat="server" /></p>
<p><input type="radio" id="authSet1" name="authSet" runat="server" onclick="Radio_Click()" />使用会员组权限
<input type="radio" id="authSet2" name="authSet" runat="server" onclick="Radio_Click()" />特殊权限</p>
<p>商品折扣：<asp:TextBox ID="txtDiscount" runat="server" />%</p>
<p>免运费金额：<asp:TextBox ID="txtOverMoney" runat="server" /></p>
<p><asp:Button ID="submit" runat="server" Text="保存" /></p>
</form>
</body>
</html>
