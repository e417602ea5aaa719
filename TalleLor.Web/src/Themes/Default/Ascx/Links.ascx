<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.Links" %>
<asp:DataList ID="DLinkList" runat="server" OnItemDataBound="DLinkList_ItemDataBound">
<ItemTemplate><asp:HyperLink ID="LinkName" runat="server" /></ItemTemplate>
</asp:DataList>
