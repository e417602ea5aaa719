<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AddAdministrator" %>
<html>
<head><title>管理员</title>
<script type="text/javascript">
function CheckBox_Click(){ for (var i = 0; i < con.length; i++) if (con[i]) con[i].checked = e.checked; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<p>管理员名：<asp:TextBox ID="name" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请填写管理员名" /></p>
<p>密码：<asp:TextBox ID="password" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="password" ErrorMessage="请填写密码" /></p>
<p>权限：<asp:CheckBox ID="allCheck" runat="server" Text="全选" /></p>
<asp:CheckBoxList ID="authority" runat="server" RepeatColumns="5" />
<p><asp:RadioButton ID="state1" runat="server" GroupName="state" Text="正常" /> <asp:RadioButton ID="state2" runat="server" GroupName="state" Text="锁定" /></p>
<p><asp:Button ID="submit" runat="server" Text="添加" /></p>
</form>
</body>
</html>
