<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.GetPassword" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<asp:Panel id="EditTable" runat="server">
<p>E-mail: <asp:TextBox id="Email" runat="server" /> <asp:Literal id="ErrorEmail" runat="server" /></p>
<p><asp:Button id="Submit" runat="server" Text="Send new password" OnClick="Submit_Click" /></p>
</asp:Panel>
<asp:Panel id="SuccessSend" runat="server" Visible="false"><p>A new password has been sent to your e-mail. <a href="Login.aspx">Login</a></p></asp:Panel>
</form>
</body>
</html>
