<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AddResearch" %>
<html>
<head><title>调查</title></head>
<body>
<form id="Form1" runat="server">
<p>调查名称：<asp:TextBox ID="txtResearchName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtResearchName" ErrorMessage="请填写调查名称" /></p>
<p>说明：<asp:TextBox ID="txtResearchDescrip" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtResearchDescrip" ErrorMessage="请填写说明" /></p>
<p><asp:CheckBox ID="isShow" runat="server" Text="显示" /></p>
<p><asp:RadioButton ID="danxuan" runat="server" GroupName="type" Text="单选" /> <asp:RadioButton ID="fuxuan" runat="server" GroupName="type" Text="多选" /></p>
<p><asp:Button ID="buttonOK" runat="server" Text="添加" OnClick="buttonOK_Click" /></p>
</form>
</body>
</html>
