<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.HelpList" %>
<%@ Register TagPrefix="hd" TagName="HelpHeader" Src="Ascx/HelpHeader.ascx" %>
<html>
<head><title>帮助管理</title></head>
<body>
<hd:HelpHeader runat="server" />
<form id="Form1" runat="server">
<p>关键字：<input type="text" id="Keywords" runat="server" />
<input type="button" id="Search" runat="server" value="搜索" />
<asp:RequiredFieldValidator ID="RKeywords" runat="server" ControlToValidate="Keywords" ErrorMessage="请填写关键字" /></p>
<asp:DataGrid ID="li" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
<Columns>
<asp:BoundColumn DataField="HelpID" HeaderText="编号" />
<asp:HyperLinkColumn DataTextField="HelpTitle" HeaderText="标题" Target="_blank" />
<asp:BoundColumn DataField="JoinDate" HeaderText="时间" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="Edit" runat="server" /> <asp:LinkButton ID="Del" runat="server" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
