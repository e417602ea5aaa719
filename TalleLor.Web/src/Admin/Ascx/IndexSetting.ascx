<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.IndexSetting" %>
<form runat="server">
<p>首页标题：<input type="text" id="IndexTitle" runat="server" />
<asp:RequiredFieldValidator ID="RIndexTitle" runat="server" ControlToValidate="IndexTitle" ErrorMessage="请填写首页标题" /></p>
<p>Meta描述：<textarea id="IndexMeta" runat="server"></textarea>
<asp:RequiredFieldValidator ID="RIndexMeta" runat="server" ControlToValidate="IndexMeta" ErrorMessage="请填写Meta描述" /></p>
<p>Meta关键字：<textarea id="IndexMetaKeywords" runat="server"></textarea>
<asp:RequiredFieldValidator ID="RIndexMetaKeyword" runat="server" ControlToValidate="IndexMetaKeywords" ErrorMessage="请填写Meta关键字" /></p>
<p>公告条数：<input type="text" id="BulletinCount" runat="server" />
<asp:RequiredFieldValidator ID="RBulletinCount" runat="server" ControlToValidate="BulletinCount" ErrorMessage="请填写" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="BulletinCount" Type="Integer" MinimumValue="0" MaximumValue="100" ErrorMessage="0-100" /></p>
<p>推荐商品数：<input type="text" id="RecommendGoodsCount" runat="server" />
<asp:RequiredFieldValidator ID="RRecommendGoodsCount" runat="server" ControlToValidate="RecommendGoodsCount" ErrorMessage="请填写" />
<asp:RangeValidator ID="RgRecommendGoods" runat="server" ControlToValidate="RecommendGoodsCount" Type="Integer" MinimumValue="0" MaximumValue="100" ErrorMessage="0-100" /></p>
<p>最新商品数：<input type="text" id="RecentGoodsCount" runat="server" />
<asp:RequiredFieldValidator ID="RRecentGoodsCount" runat="server" ControlToValidate="RecentGoodsCount" ErrorMessage="请填写" />
<asp:RangeValidator ID="RgRecentGoods" runat="server" ControlToValidate="RecentGoodsCount" Type="Integer" MinimumValue="0" MaximumValue="100" ErrorMessage="0-100" /></p>
<p>热卖商品数：<input type="text" id="HotGoodsCount" runat="server" />
<asp:RequiredFieldValidator ID="RHotGoodsCount" runat="server" ControlToValidate="HotGoodsCount" ErrorMessage="请填写" />
<asp:RangeValidator ID="RgHotGoods" runat="server" ControlToValidate="HotGoodsCount" Type="Integer" MinimumValue="0" MaximumValue="100" ErrorMessage="0-100" /></p>
<p>搜索每页商品数：<input type="text" id="SearchCountPerPage" runat="server" />
<asp:RequiredFieldValidator ID="RSearchCountPerPage" runat="server" ControlToValidate="SearchCountPerPage" ErrorMessage="请填写" />
<asp:RangeValidator ID="RgSearchGoods" runat="server" ControlToValidate="SearchCountPerPage" Type="Integer" MinimumValue="1" MaximumValue="100" ErrorMessage="1-100" /></p>
<p><asp:Button ID="IndexSave" runat="server" Text="保存" OnClick="IndexSave_Click" /></p>
</form>
