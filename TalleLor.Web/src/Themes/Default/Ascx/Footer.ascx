<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.Footer" %>
<asp:DataList ID="HelpCategoryList" runat="server" OnItemDataBound="HelpList_ItemDataBound">
<ItemTemplate><asp:Literal ID="CategoryHelp" runat="server" />
<asp:DataList ID="HelpList" runat="server"><ItemTemplate><asp:HyperLink ID="HelpListTitle" runat="server" /></ItemTemplate></asp:DataList>
</ItemTemplate>
</asp:DataList>
<div><asp:Literal ID="FooterInfo" runat="server" /></div>
