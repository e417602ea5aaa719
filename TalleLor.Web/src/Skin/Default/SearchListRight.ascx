<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.SearchListRight" %>
<%@ Register TagPrefix="uc1" TagName="SwitchGoodsListStyle" Src="SwitchGoodsListStyle.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SwitchGoodsListPage" Src="SwitchGoodsListPage.ascx" %>
<div>
<asp:Panel id="CurrentGoods" runat="server">
<div><asp:Literal id="KeyWord" runat="server" /> <asp:Literal id="TotalResult" runat="server" /></div>
<uc1:SwitchGoodsListStyle id="switchGoodsListStyle" runat="server" />
<uc1:SwitchGoodsListPage id="switchGoodsListPage" runat="server" />
<asp:PlaceHolder id="GoodsListPlaceHolder" runat="server" />
</asp:Panel>
<asp:Panel id="InexistenceGoods" runat="server" Visible="false">没有找到商品：<asp:Literal id="NoFound" runat="server" /></asp:Panel>
</div>
