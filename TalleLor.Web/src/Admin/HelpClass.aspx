<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.HelpClass" %>
<%@ Register TagPrefix="hd" TagName="HelpHeader" Src="Ascx/HelpHeader.ascx" %>
<html>
<head><title>帮助类别</title></head>
<body>
<hd:HelpHeader runat="server" />
<form id="Form1" runat="server">
<asp:DataGrid ID="li" runat="server" AutoGenerateColumns="false" DataKeyField="ClassID">
<Columns>
<asp:BoundColumn DataField="ClassID" HeaderText="编号" ReadOnly="true" />
<asp:TemplateColumn HeaderText="类别">
<ItemTemplate><asp:Label ID="classname" runat="server" /></ItemTemplate>
<EditItemTemplate><asp:TextBox ID="classnametext" runat="server" /></EditItemTemplate>
</asp:TemplateColumn>
<asp:EditCommandColumn EditText="修改" UpdateText="保存" CancelText="取消" />
<asp:ButtonColumn CommandName="Up" Text="上移" />
<asp:ButtonColumn CommandName="Down" Text="下移" />
<asp:ButtonColumn CommandName="Del" Text="删除" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
