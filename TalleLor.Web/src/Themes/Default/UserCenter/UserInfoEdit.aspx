<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.UserCenter.UserInfoEdit" %>
<%@ Register Src="~/Themes/Default/Ascx/Header.ascx" TagName="Header" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/UserCenter/Ascx/UserMenu.ascx" TagName="UserMenu" TagPrefix="uc" %>
<%@ Register Src="~/Themes/Default/Ascx/Footer.ascx" TagName="Footer" TagPrefix="uc" %>
<html>
<head runat="server"><title>个人资料</title></head>
<body>
<form id="form1" runat="server">
<uc:Header ID="Header1" runat="server" />
<uc:UserMenu ID="UserMenu2" runat="server" />
<div>真实姓名 <asp:TextBox ID="RealName" runat="server" /></div>
<div>密码问题 <asp:TextBox ID="Question" runat="server" /></div>
<div>密码答案 <asp:TextBox ID="Answer" runat="server" /></div>
<div>性别 <asp:RadioButtonList ID="Sex" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal"><asp:ListItem Value="0">保密</asp:ListItem><asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="2">女</asp:ListItem></asp:RadioButtonList></div>
<div>生日 <asp:TextBox ID="Birthday" runat="server" /></div>
<div>邮编 <asp:TextBox ID="PostCode" runat="server" /></div>
<div>地址 <asp:TextBox ID="Address" runat="server" /></div>
<div>电话 <asp:TextBox ID="Phone" runat="server" /></div>
<div>手机 <asp:TextBox ID="Mobile" runat="server" /></div>
<div>QQ <asp:TextBox ID="QQ" runat="server" /></div>
<asp:Button ID="Save" runat="server" Text="保存" OnClick="Save_Click" />
<uc:Footer ID="Footer1" runat="server" />
</form>
</body>
</html>
