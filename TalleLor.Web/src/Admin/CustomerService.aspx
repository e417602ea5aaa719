<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.CustomerService" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>在线客服</title></head>
<body>
<form id="form1" runat="server">
<asp:LinkButton ID="AddClass" runat="server" /><input type="hidden" id="funcParam" runat="server" />
<p>客服代码<br /><asp:TextBox ID="ServiceCode" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></p>
<cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" />
</form>
</body>
</html>
