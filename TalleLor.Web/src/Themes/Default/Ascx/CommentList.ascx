<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Themes.Default.Ascx.CommentList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="tl" %>
<tl:PageDataList ID="DCommentList" runat="server" OnItemDataBound="DCommentList_ItemDataBound">
<ItemTemplate><asp:Literal ID="Content" runat="server" Text="{0} ({1}) <a href='{2}'>&gt;&gt;</a>" /></ItemTemplate>
</tl:PageDataList>
