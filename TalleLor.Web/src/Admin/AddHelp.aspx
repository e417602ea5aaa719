<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddHelp" %>
<%@ Register TagPrefix="hd" TagName="HelpHeader" Src="Ascx/HelpHeader.ascx" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>帮助</title></head>
<body>
<hd:HelpHeader runat="server" />
<form id="Form1" runat="server">
<p>标题：<input type="text" id="Title" runat="server" />
<asp:RequiredFieldValidator ID="RTitle" runat="server" ControlToValidate="Title" ErrorMessage="请填写标题" /></p>
<p>类别：<asp:DropDownList ID="Type" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="Type" ErrorMessage="请选择类别" />
<input type="hidden" id="funcParam" runat="server" />
<asp:LinkButton ID="AddClass" runat="server" Text="添加类别" CausesValidation="false" OnClientClick="var n=prompt('类别名','');if(!n)return false;document.getElementById('funcParam').value=n;" /></p>
<p>内容：<tl:HtmlEditor ID="Content" runat="server" Location=".." /></p>
<p><input type="submit" id="Add" runat="server" value="添加" /> <a id="GoBack" runat="server">返回</a></p>
</form>
</body>
</html>
