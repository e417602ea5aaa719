<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Skin.ShowGoods" %>
<%@ Register TagPrefix="uc1" TagName="ShowGoodsImage" Src="ShowGoodsImage.ascx" %>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form" runat="server">
<h1><asp:Literal id="GoodsName" runat="server" /></h1>
<uc1:ShowGoodsImage id="ShowGoodsImage" runat="server" PageName="GoodsImagePage" />
</form>
</body>
</html>
