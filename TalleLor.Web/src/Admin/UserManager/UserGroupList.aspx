<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.UserManager.UserGroupList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>会员组</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageGrid ID="PageUserGroup" runat="server" AutoGenerateColumns="false" OnRowDataBound="PageUserGroup_RowDataBound" OnRowCommand="PageUserGroup_RowCommand">
<Columns>
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:BoundField HeaderText="折扣" DataField="Discount" />
<asp:BoundField HeaderText="积分" DataField="Integral" />
<asp:TemplateField HeaderText="默认"><ItemTemplate><asp:ImageButton ID="IsDefault" runat="server" AlternateText="默认" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="自动升级"><ItemTemplate><asp:ImageButton ID="AutoUpdate" runat="server" AlternateText="自动升级" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="UEdit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
<table>
<tr><td>名称</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name"  ErrorMessage="请输入名称" /></td></tr>
<tr><td>折扣</td><td><asp:TextBox ID="Discount" runat="server" Text="1" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Discount" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入折扣" /></td></tr>
<tr><td>每元积分</td><td><asp:TextBox ID="MoneyByIntegral" runat="server" Text="0" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="MoneyByIntegral" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>自动升级</td><td><asp:RadioButtonList ID="AutoUpdate" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip1" runat="server" Text="积分达到时自动升级" /></td></tr>
<tr><td>升级积分</td><td><asp:TextBox ID="Integral" runat="server" Text="0" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Integral" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>交易量</td><td><asp:TextBox ID="Volume" runat="server" Text="0" /><cc1:Validate ID="Validate6" runat="server" ControlToValidate="Volume" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>交易额</td><td><asp:TextBox ID="Turnover" runat="server" Text="0" /><cc1:Validate ID="Validate7" runat="server" ControlToValidate="Turnover" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>默认组</td><td><asp:RadioButtonList ID="IsDefault" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip2" runat="server" Text="新会员加入默认组" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="Remarks" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Remarks" AllowEmpty="true" ErrorMessage="备注" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
