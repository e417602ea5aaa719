<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ThemesList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>模板</title></head>
<body>
<form id="form1" runat="server">
<cc1:PageDataList ID="PageTheme" runat="server" OnItemDataBound="PageTheme_ItemDataBound" OnItemCommand="PageTheme_ItemCommand">
<ItemTemplate>
<asp:Image ID="ImageUrl" runat="server" /><br />
<asp:Literal ID="ThemeName" runat="server" /> <asp:LinkButton ID="SelectTheme" runat="server" /><br />
作者: <asp:Literal ID="Author" runat="server" />
</ItemTemplate>
</cc1:PageDataList>
</form>
</body>
</html>
