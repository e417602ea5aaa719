<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.ControlDetail" %>
<html>
<head><title>控件说明</title></head>
<body>
<form runat="server">
<p>调用：<asp:Literal ID="pageCommand" runat="server" /></p>
<p>说明：<asp:Literal ID="explan" runat="server" /></p>
<p>子控件：</p>
<asp:DataGrid ID="controlList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Type" HeaderText="类型" />
<asp:BoundColumn DataField="Name" HeaderText="名称" />
<asp:BoundColumn DataField="Explan" HeaderText="说明" />
<asp:TemplateColumn>
<ItemTemplate><asp:LinkButton ID="edit" runat="server" CommandName="edit" Text="修改" /> <asp:LinkButton ID="del" runat="server" CommandName="del" Text="删除" /></ItemTemplate>
<EditItemTemplate><asp:LinkButton ID="update" runat="server" CommandName="update" Text="保存" /> <asp:LinkButton ID="cancel" runat="server" CommandName="cancel" Text="取消" /></EditItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p>属性：</p>
<asp:DataGrid ID="attributeList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="Type" HeaderText="类型" />
<asp:BoundColumn DataField="Name" HeaderText="名称" />
<asp:BoundColumn DataField="Explan" HeaderText="说明" />
<asp:TemplateColumn>
<ItemTemplate><asp:LinkButton ID="edit" runat="server" CommandName="edit" Text="修改" /> <asp:LinkButton ID="del" runat="server" CommandName="del" Text="删除" /></ItemTemplate>
<EditItemTemplate><asp:LinkButton ID="update" runat="server" CommandName="update" Text="保存" /> <asp:LinkButton ID="cancel" runat="server" CommandName="cancel" Text="取消" /></EditItemTemplate>
</asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p>引用：<asp:Literal ID="reference" runat="server" /></p>
<p>实例：<asp:Literal ID="instance" runat="server" /></p>
<p>备注：<asp:Literal ID="backup" runat="server" /></p>
</form>
</body>
</html>
