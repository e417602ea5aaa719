<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Categorys" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/CategoryList.ascx" TagName="CategoryList" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/ProductCenter.ascx" TagName="ProductCenter" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:CategoryList ID="CategoryList1" runat="server" />
<uc:ProductCenter ID="ProductCenter1" runat="server" pagesize="10" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
