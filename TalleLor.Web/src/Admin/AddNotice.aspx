<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddNotice" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>公告</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>标题</td><td><asp:TextBox ID="NoticeTitle" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="NoticeTitle" ErrorMessage="请输入标题" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="Sequence" runat="server" Text="0" /><cc1:Validate ID="Validate4" runat="server" ControlToValidate="Sequence" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="Content" runat="server" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
