<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.IndexLogin" %>
<asp:Panel id="Login" runat="server">
<asp:TextBox id="Name" runat="server" />
<asp:TextBox id="Password" runat="server" TextMode="Password" />
<asp:Button id="IndexSubmit" runat="server" Text="登录" />
</asp:Panel>
<asp:Panel id="LoginSuccess" runat="server" Visible="false">
<asp:Literal id="UserEmail" runat="server" />
<asp:HyperLink id="siteMessage" runat="server">站内短信</asp:HyperLink>
<asp:LinkButton id="Quit" runat="server">退出</asp:LinkButton>
</asp:Panel>
