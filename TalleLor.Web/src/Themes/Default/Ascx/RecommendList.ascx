<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.RecommendList" %>
<asp:DataList ID="DRecommendList" runat="server" OnItemDataBound="DRecommendList_ItemDataBound">
<ItemTemplate></ItemTemplate>
</asp:DataList>
