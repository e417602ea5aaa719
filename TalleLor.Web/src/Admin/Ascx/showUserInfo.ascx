<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ShowUserInfo" %>
<html>
<head><title>会员信息</title>
<script type="text/javascript">
function CheckBox_Click(){ c.disabled = !checkbox.checked; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<p><a id="a1" runat="server">基本信息</a> | <a id="a2" runat="server">收货地址</a> | <a id="a3" runat="server">详细资料</a> <a id="a4" runat="server"></a></p>
<p>编号：<asp:Label ID="lblID" runat="server" /> 用户名：<asp:Label ID="userName" runat="server" /></p>
<p>Email：<asp:Label ID="lblEail" runat="server" /> 备用Email：<asp:Label ID="lblBEmail" runat="server" /></p>
<p>会员组：<asp:DropDownList ID="ddl" runat="server" /></p>
<p>积分：<asp:Label ID="lblJifen" runat="server" /> 注册时间：<asp:Label ID="lblJoinDate" runat="server" /></p>
<p>最后登录：<asp:Label ID="lblLastLoginDate" runat="server" /> 登录次数：<asp:Label ID="lblLoginNumber" runat="server" /></p>
<p><asp:RadioButton ID="authSet1" runat="server" GroupName="authSet" Text="使用会员组权限" />
<asp:RadioButton ID="authSet2" runat="server" GroupName="authSet" Text="特殊权限" /></p>
<p><asp:CheckBox ID="isDiscount" runat="server" Text="商品折扣" /> <asp:TextBox ID="txtDiscount" runat="server" />%
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtDiscount" ErrorMessage="请填写折扣" Enabled="false" />
<asp:RegularExpressionValidator ID="rev1" runat="server" ControlToValidate="txtDiscount" ValidationExpression="\d+(\.\d+)?" ErrorMessage="折扣须为数字" /></p>
<p><asp:Button ID="btnOK" runat="server" Text="保存" OnClick="btnOK_Click" />
<asp:Button ID="btnDel" runat="server" Text="删除会员" OnClick="btnDel_Click" CausesValidation="false" /></p>
</form>
</body>
</html>
