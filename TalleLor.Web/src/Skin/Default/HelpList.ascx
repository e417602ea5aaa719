<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.HelpList" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HelpLeftMenu" Src="HelpLeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:HelpLeftMenu id="HelpLeftMenu" runat="server" />
<h1><asp:Literal id="ClassName" runat="server" /></h1>
<asp:Repeater id="Helps" runat="server"><ItemTemplate><div><a id="HelpLink" runat="server"></a></div></ItemTemplate></asp:Repeater>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
