<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminBulletin" %>
<%@ Register TagPrefix="hd" TagName="BulletinHeader" Src="Ascx/BulletinHeader.ascx" %>
<html>
<head><title>公告管理</title></head>
<body>
<hd:BulletinHeader runat="server" />
<form id="Form1" runat="server">
<asp:DataGrid ID="ListData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" DataKeyField="BulletinID">
<Columns>
<asp:HyperLinkColumn DataTextField="BulletinTitle" HeaderText="标题" Target="_blank" />
<asp:BoundColumn DataField="JoinDate" HeaderText="时间" />
<asp:ButtonColumn CommandName="Up" Text="上移" />
<asp:ButtonColumn CommandName="Down" Text="下移" />
<asp:TemplateColumn>
<ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="修改" /> <asp:LinkButton ID="Del" runat="server" CommandName="Del" Text="删除" /></ItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
