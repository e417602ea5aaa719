<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.HelpList" %>
<asp:DataList ID="DHelpCategoryList" runat="server" OnItemDataBound="DHelpCategoryList_ItemDataBound">
<ItemTemplate><asp:Literal ID="CategoryName" runat="server" />
<asp:DataList ID="DHelpList" runat="server"><ItemTemplate><asp:HyperLink ID="HelpTitle" runat="server" /></ItemTemplate></asp:DataList>
</ItemTemplate>
</asp:DataList>
