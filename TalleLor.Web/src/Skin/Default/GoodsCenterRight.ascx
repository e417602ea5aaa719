<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.GoodsCenterRight" %>
<%@ Register TagPrefix="uc1" TagName="SwitchGoodsListStyle" Src="SwitchGoodsListStyle.ascx" %>
<%@ Register TagPrefix="uc1" TagName="SwitchGoodsListPage" Src="SwitchGoodsListPage.ascx" %>
<div>
<uc1:SwitchGoodsListStyle id="switchGoodsListStyle" runat="server" />
<uc1:SwitchGoodsListPage id="switchGoodsListPage" runat="server" />
<asp:Panel id="CurrentGoods" runat="server"><asp:PlaceHolder id="GoodsListPlaceHolder" runat="server" /></asp:Panel>
<asp:Panel id="InexistenceGoods" runat="server" Visible="false"><asp:Literal id="NoGoods" runat="server" /></asp:Panel>
</div>
