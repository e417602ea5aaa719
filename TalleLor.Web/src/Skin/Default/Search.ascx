<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.Search" %>
<div>
<input type="text" id="keyword" runat="server" />
<asp:DropDownList id="GoodsClass" runat="server" />
<input type="button" value="搜索" onclick="QuickSearch()" />
</div>
