<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.AGood" %>
<%@ Register TagPrefix="uc1" TagName="ShowGoodsExtends" Src="ShowGoodsExtends.ascx" %>
<div>
<a id="GoodLink" runat="server"><img id="GoodImg" runat="server" alt="" /></a>
<a id="Name" runat="server"></a>
<asp:Literal id="Market" runat="server" /> <asp:Literal id="Member" runat="server" />
<uc1:ShowGoodsExtends id="ShowGoodsExtends" runat="server" />
<a id="GoodsBuy" runat="server">购买</a>
<a id="Favorite" runat="server" onclick="this.href='$GoodsURL$'+encodeURIComponent(location.href);">收藏</a>
<a id="Detail" runat="server">详细信息</a>
</div>
