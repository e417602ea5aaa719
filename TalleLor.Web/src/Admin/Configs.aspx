<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Configs" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>网店设置</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>网店名称</td><td><asp:TextBox ID="ShopName" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="ShopName" ErrorMessage="请输入网店名称" /></td></tr>
<tr><td>Logo</td><td><cc1:UpLoadImg ID="Logo" runat="server" /><cc1:Validate ID="Validate2" runat="server" ControlToValidate="Logo" ErrorMessage="请上传Logo" /></td></tr>
<tr><td>域名</td><td><asp:TextBox ID="Domain" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="Domain" ErrorMessage="请输入域名" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="Email" runat="server" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Email" ErrorMessage="请输入Email" /></td></tr>
<tr><td>版权</td><td><asp:TextBox ID="Copyright" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="Copyright" ErrorMessage="请输入版权信息" /></td></tr>
<tr><td>网店状态</td><td><asp:RadioButtonList ID="ShopOn" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip1" runat="server" Text="关闭时前台显示关闭原因" /></td></tr>
<tr><td>关闭原因</td><td><asp:TextBox ID="Cause" runat="server" /><cc1:Validate ID="Validate6" runat="server" ControlToValidate="Cause" ErrorMessage="请输入关闭原因" /></td></tr>
<tr><td>网店标题</td><td><asp:TextBox ID="ShopTitle" runat="server" /><cc1:Validate ID="Validate7" runat="server" ControlToValidate="ShopTitle" ErrorMessage="请输入网店标题" /></td></tr>
<tr><td>Meta描述</td><td><asp:TextBox ID="ShopMeta" runat="server" /><cc1:Validate ID="Validate8" runat="server" ControlToValidate="ShopMeta" ErrorMessage="请输入描述" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="ShopKeyword" runat="server" /><cc1:Validate ID="Validate9" runat="server" ControlToValidate="ShopKeyword" ErrorMessage="请输入关键字" /></td></tr>
<tr><td>页脚</td><td><FCKeditorV2:FCKeditor ID="Footer" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
