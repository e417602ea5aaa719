<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AddGoods" %>
<%@ Register TagPrefix="tl" Namespace="TalleLor.Controls" Assembly="TalleLor.Controls" %>
<html>
<head><title>商品</title></head>
<body>
<form id="Form1" runat="server">
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<p>商品名称：<asp:TextBox ID="GoodsName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="GoodsName" ErrorMessage="请填写商品名称" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="GoodsName" ErrorMessage="请填写商品名称" Display="None" /></p>
<p>商品货号：<asp:TextBox ID="GoodsNumber" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator" runat="server" ControlToValidate="GoodsNumber" ErrorMessage="请填写商品货号" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="GoodsNumber" ErrorMessage="商品货号已经存在" /></p>
<p>商品类别：<input id="ClassID" type="hidden" runat="server" /><asp:Literal ID="hisClass" runat="server" /></p>
<p>供货商：<asp:DropDownList ID="goodsProvider" runat="server" /><asp:DropDownList ID="goodsProvider1" runat="server" Visible="false" /></p>
<p>单位：<asp:TextBox ID="GoodsUnit" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="GoodsUnit" ErrorMessage="请填写单位" /><asp:Literal ID="hisUnit" runat="server" /></p>
<p>库存：<asp:TextBox ID="GoodsCount" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="GoodsCount" ErrorMessage="请填写库存" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="GoodsCount" ValidationExpression="\d+" ErrorMessage="库存须为整数" /></p>
<p>状态：<asp:RadioButtonList ID="GoodsState" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="True">上架</asp:ListItem>
<asp:ListItem Value="False">下架</asp:ListItem>
</asp:RadioButtonList></p>
<p>重量：<asp:TextBox ID="GoodsWeight" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="GoodsWeight" ValidationExpression="\d+(\.\d+)?" ErrorMessage="重量须为数字" /></p>
<p><asp:CheckBox ID="GoodsAlert" runat="server" Text="库存报警" />，报警数量：<asp:TextBox ID="AlertCount" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="AlertCount" ValidationExpression="\d+" ErrorMessage="报警数量须为整数" /></p>
<p>市场价：<asp:TextBox ID="MarketPrice" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="MarketPrice" ErrorMessage="请填写市场价" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="MarketPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="市场价须为数字" /></p>
<p>会员价：<asp:TextBox ID="MemberPrice" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="MemberPrice" ErrorMessage="请填写会员价" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="MemberPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="会员价须为数字" /></p>
<p>进货价：<asp:TextBox ID="basePrice" runat="server" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator7" runat="server" ControlToValidate="basePrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="进货价须为数字" /></p>
<p><asp:CheckBox ID="Showagio" runat="server" Text="按折扣" /><asp:TextBox ID="Goodsagio" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="Goodsagio" ValidationExpression="\d+(\.\d+)?" ErrorMessage="折扣须为数字" /></p>
<p>图片：<input id="GoodsImages" type="hidden" runat="server" /><input id="SmallImgUrl" type="hidden" runat="server" /></p>
<p><asp:CheckBoxList ID="GoodsSet" runat="server" RepeatDirection="Horizontal">
<asp:ListItem>特价</asp:ListItem>
<asp:ListItem>推荐</asp:ListItem>
</asp:CheckBoxList></p>
<p>网页标题：<asp:TextBox ID="Title" runat="server" /></p>
<p>关键字：<asp:TextBox ID="Keywords" runat="server" /></p>
<p>描述：<asp:TextBox ID="Descriptioin" runat="server" TextMode="MultiLine" /></p>
<table id="Extends" runat="server"></table>
<p>商品介绍：<tl:HtmlEditor ID="GoodsIntro" runat="server" /></p>
<p><asp:CheckBox ID="SaveCache" runat="server" Text="保存后继续添加同类商品" /></p>
<p><asp:Button ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></p>
</form>
</body>
</html>
