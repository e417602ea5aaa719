<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.SalesPromotionList" %>
<asp:DataGrid ID="SPList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="SPID" HeaderText="编号" />
<asp:BoundColumn DataField="SPName" HeaderText="名称" />
<asp:BoundColumn DataField="SPType" HeaderText="类型" />
<asp:BoundColumn DataField="StartTime" HeaderText="开始时间" />
<asp:BoundColumn DataField="EndTime" HeaderText="结束时间" />
<asp:ButtonColumn CommandName="Enanled" DataTextField="Enabled" HeaderText="启用" />
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink ID="add" runat="server" /> <asp:HyperLink ID="edit" runat="server" Text="修改" /> <asp:LinkButton ID="del" runat="server" CommandName="del" Text="删除" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
