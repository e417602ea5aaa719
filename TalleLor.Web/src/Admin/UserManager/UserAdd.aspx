<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.UserManager.UserAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>会员组</td><td><asp:DropDownList ID="GroupId" runat="server" /><cc1:HelpTip ID="HelpTip3" runat="server" Text="会员所属组" /></td></tr>
<tr><td>用户名</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Name"  ErrorMessage="请输入用户名" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="Email" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="Email" ValidationExpression="[\w.+-]+@[\w-]+(\.[\w-]+)+" ErrorMessage="请输入正确的Email" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="PassWord" runat="server" TextMode="Password" /><cc1:Validate ID="VPassWord" runat="server" ControlToValidate="PassWord" ErrorMessage="请输入密码" /><cc1:Validate ID="VEditPassWord" runat="server" ControlToValidate="PassWord" AllowEmpty="true" ErrorMessage="不修改请留空" /></td></tr>
<tr><td>问题</td><td><asp:TextBox ID="Question" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Question" AllowEmpty="true" ErrorMessage="问题" /></td></tr>
<tr><td>答案</td><td><asp:TextBox ID="Answer" runat="server" /><cc1:Validate ID="Validate6" runat="server" ControlToValidate="Answer" AllowEmpty="true" ErrorMessage="答案" /></td></tr>
<tr><td>姓名</td><td><asp:TextBox ID="RealName" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="RealName" AllowEmpty="true" ErrorMessage="姓名" /></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList ID="Sex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">保密</asp:ListItem><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>生日</td><td><asp:TextBox ID="Birthday" runat="server" /></td></tr>
<tr><td>邮编</td><td><asp:TextBox ID="PostCode" runat="server" /><cc1:Validate ID="Validate7" runat="server" ControlToValidate="PostCode" AllowEmpty="true" ErrorMessage="邮编" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="Address" runat="server" /><cc1:Validate ID="Validate8" runat="server" ControlToValidate="Address" AllowEmpty="true" ErrorMessage="地址" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="Phone" runat="server" /><cc1:Validate ID="Validate9" runat="server" ControlToValidate="Phone" AllowEmpty="true" ErrorMessage="电话" /></td></tr>
<tr><td>手机</td><td><asp:TextBox ID="Mobile" runat="server" /><cc1:Validate ID="Validate10" runat="server" ControlToValidate="Mobile" AllowEmpty="true" ErrorMessage="手机" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="QQ" runat="server" /><cc1:Validate ID="Validate11" runat="server" ControlToValidate="QQ" AllowEmpty="true" ErrorMessage="QQ" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
