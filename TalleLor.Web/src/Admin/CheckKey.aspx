<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.CheckKey" %>
<%@ Register TagPrefix="uc" TagName="ActiveCDKey" Src="Ascx/ActiveCDKey.ascx" %>
<html>
<head><title>产品激活</title></head>
<body>
<form id="Form1" runat="server">
<uc:ActiveCDKey ID="ActiveCDKey1" runat="server" />
</form>
</body>
</html>
