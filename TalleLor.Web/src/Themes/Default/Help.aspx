<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Help" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/HelpList.ascx" TagName="HelpList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:HelpList ID="HelpList1" runat="server" />
<h1><asp:Literal ID="HelpTitle" runat="server" /></h1>
<div><asp:Literal ID="Content" runat="server" /></div>
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
