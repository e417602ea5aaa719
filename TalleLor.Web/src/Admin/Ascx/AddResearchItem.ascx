<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AddResearchItem" %>
<html>
<head><title>调查选项</title></head>
<body>
<form id="Form1" runat="server">
<p>调查：<asp:DropDownList ID="ddlResearch" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="ddlResearch" ErrorMessage="请选择调查" /></p>
<p>选项内容：<asp:TextBox ID="txtResearchItemDescrip" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtResearchItemDescrip" ErrorMessage="请填写选项内容" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtResearchItemDescrip" Display="None" /></p>
<p><asp:CheckBox ID="isShow" runat="server" Text="显示" Checked="true" /> <asp:CheckBox ID="isSelected" runat="server" Text="默认选中" /></p>
<p><asp:Label ID="LblMessage" runat="server" /></p>
<p><asp:Button ID="buttonOK" runat="server" Text="添加" OnClick="buttonOK_Click" /></p>
</form>
</body>
</html>
