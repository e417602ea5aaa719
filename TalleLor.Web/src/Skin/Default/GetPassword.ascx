<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.GetPassword" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<asp:Panel id="EditTable" runat="server">
<p>E-MAIL地址：<asp:TextBox id="Email" runat="server" /> <asp:Literal id="ErrorEmail" runat="server" /></p>
<p><asp:Button id="Submit" runat="server" Text="取回密码" OnClick="Submit_Click" /></p>
</asp:Panel>
<asp:Panel id="SuccessSend" runat="server" Visible="false"><p>新密码已发送到您的E-MAIL地址！<a href="Login.aspx">登录</a></p></asp:Panel>
</form>
</body>
</html>
