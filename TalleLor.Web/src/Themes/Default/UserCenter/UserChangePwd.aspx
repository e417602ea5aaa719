<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.UserCenter.UserChangePwd" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/UserCenter/Ascx/UserMenu.ascx" TagName="UserMenu" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head id="Head1" runat="server"><title>修改密码</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:UserMenu ID="UserMenu2" runat="server" />
<div>旧密码 <asp:TextBox ID="OldPws" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="ROldPws" runat="server" ControlToValidate="OldPws" ErrorMessage="请输入旧密码" Display="Dynamic" /></div>
<div>新密码 <asp:TextBox ID="NewPws" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RNewPws" runat="server" ControlToValidate="NewPws" ErrorMessage="请输入新密码" Display="Dynamic" /></div>
<div>确认新密码 <asp:TextBox ID="ConfirmPws" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RConfirmPws" runat="server" ControlToValidate="ConfirmPws" ErrorMessage="请再次输入新密码" Display="Dynamic" /><asp:CompareValidator ID="CPws" runat="server" ControlToValidate="ConfirmPws" ControlToCompare="NewPws" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></div>
<asp:Button ID="Save" runat="server" Text="保存" OnClick="Save_Click" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
