<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.HelpCenter" %>
<%@ Register TagPrefix="uc1" TagName="MainHeader" Src="MainHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="HelpLeftMenu" Src="HelpLeftMenu.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<uc1:MainHeader id="MainHeader" runat="server" />
<uc1:HelpLeftMenu id="HelpLeftMenu" runat="server" />
<asp:Literal id="PageSize" runat="server" Text="10" Visible="false" /><asp:Literal id="PageNumber" runat="server" Text="5" Visible="false" />
<asp:Panel id="CurrentHelp" runat="server">
<asp:Repeater id="HelpList" runat="server"><ItemTemplate><div><a id="HelpLink" runat="server"></a><div><asp:Literal id="Abstract" runat="server" /></div></div></ItemTemplate></asp:Repeater>
<asp:Panel id="Paging" runat="server" />
</asp:Panel>
<asp:Panel id="InexistenceHelp" runat="server" Visible="false"><asp:Literal id="NoHelp" runat="server" /></asp:Panel>
<uc1:Footer id="MainFooter" runat="server" />
</form>
</body>
</html>
