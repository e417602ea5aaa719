<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AddUserGroup" %>
<html>
<head><title>会员组</title>
<script type="text/javascript">
function CheckBox_Click(){ c.disabled = !checkbox.checked; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<p>会员组名：<asp:TextBox ID="txtGroupName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtGroupName" ErrorMessage="请填写会员组名" /></p>
<p>说明：<asp:TextBox ID="txtGroupDescrip" runat="server" TextMode="MultiLine" /></p>
<p>权限：<asp:CheckBoxList ID="cblAuth" runat="server" /></p>
<p><asp:CheckBox ID="isDiscount" runat="server" Text="商品折扣" />
<asp:TextBox ID="txtDiscount" runat="server" />%
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtDiscount" ErrorMessage="请填写折扣" Enabled="false" />
<asp:RegularExpressionValidator ID="rev1" runat="server" ControlToValidate="txtDiscount" ValidationExpression="\d+(\.\d+)?" ErrorMessage="折扣须为数字" /></p>
<p>购物每<asp:TextBox ID="money" runat="server" Text="1" />元得<asp:TextBox ID="jifen" runat="server" Text="0" />积分
<asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="money" ErrorMessage="请填写金额" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="jifen" ErrorMessage="请填写积分" />
<asp:RegularExpressionValidator ID="rev2" runat="server" ControlToValidate="money" ValidationExpression="\d+" ErrorMessage="金额须为整数" />
<asp:RegularExpressionValidator ID="rev3" runat="server" ControlToValidate="jifen" ValidationExpression="\d+" ErrorMessage="积分须为整数" /></p>
<p>免运费金额：<asp:TextBox ID="txtOverMoney" runat="server" /></p>
<p><asp:RadioButton ID="jifenSet1" runat="server" GroupName="jifenSet" Text="积分达到" />
<asp:TextBox ID="JifenLimit" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="JifenLimit" ErrorMessage="请填写积分" Enabled="false" />
<asp:RegularExpressionValidator ID="rev4" runat="server" ControlToValidate="JifenLimit" ValidationExpression="\d+" ErrorMessage="积分须为整数" />
且购物金额达到<asp:TextBox ID="goodsMoney" runat="server" />元时升级到本组
<asp:RequiredFieldValidator ID="Requiredfieldvalidator6" runat="server" ControlToValidate="goodsMoney" ErrorMessage="请填写金额" Enabled="false" />
<asp:RegularExpressionValidator ID="rev5" runat="server" ControlToValidate="goodsMoney" ValidationExpression="\d+" ErrorMessage="金额须为整数" /></p>
<p><asp:RadioButton ID="jifenSet2" runat="server" GroupName="jifenSet" Text="不自动升级" /></p>
<p><asp:Button ID="buttonOK" runat="server" Text="添加" /></p>
</form>
</body>
</html>
