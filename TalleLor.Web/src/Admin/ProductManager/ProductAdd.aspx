<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.ProductAdd" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>商品</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>分类</td><td><asp:DropDownList ID="CategoryId" runat="server" /><cc1:HelpTip ID="HelpTip3" runat="server" Text="商品所属分类" /></td></tr>
<tr><td>品牌</td><td><asp:DropDownList ID="BrandId" runat="server" /><cc1:HelpTip ID="HelpTip6" runat="server" Text="商品品牌" /></td></tr>
<tr><td>发布类型</td><td><asp:RadioButtonList ID="ReleaseType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip5" runat="server" Text="发布类型" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="Name" runat="server" /><cc1:Validate ID="Validate1" runat="server" ControlToValidate="Name"  ErrorMessage="请输入名称" /></td></tr>
<tr><td>编号</td><td><asp:TextBox ID="Number" runat="server" /><cc1:Validate ID="Validate6" runat="server" ControlToValidate="Number"  ErrorMessage="请输入编号" /></td></tr>
<tr><td>单位</td><td><asp:TextBox ID="Unit" runat="server" /><cc1:Validate ID="Validate10" runat="server" ControlToValidate="Unit"  ErrorMessage="请输入单位" /></td></tr>
<tr><td>重量</td><td><asp:TextBox ID="Weight" runat="server" /><cc1:Validate ID="Validate12" runat="server" ControlToValidate="Weight" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入重量" /></td></tr>
<tr><td>成本价</td><td><asp:TextBox ID="CostPrice" runat="server" /><cc1:Validate ID="Validate7" runat="server" ControlToValidate="CostPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入金额" /></td></tr>
<tr><td>市场价</td><td><asp:TextBox ID="MarketPrice" runat="server" /><cc1:Validate ID="Validate8" runat="server" ControlToValidate="MarketPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入金额" /></td></tr>
<tr><td>销售价</td><td><asp:TextBox ID="SalePrice" runat="server" /><cc1:Validate ID="Validate9" runat="server" ControlToValidate="SalePrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="请输入金额" /></td></tr>
<tr><td>库存</td><td><asp:TextBox ID="Stocks" runat="server" /><cc1:Validate ID="Validate15" runat="server" ControlToValidate="Stocks" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>最少购买</td><td><asp:TextBox ID="Lowest" runat="server" /><cc1:Validate ID="Validate13" runat="server" ControlToValidate="Lowest" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>最多购买</td><td><asp:TextBox ID="Highest" runat="server" /><cc1:Validate ID="Validate14" runat="server" ControlToValidate="Highest" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>折扣</td><td><asp:RadioButtonList ID="Discount" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList><cc1:HelpTip ID="HelpTip7" runat="server" Text="是否参加会员折扣" /></td></tr>
<tr><td>积分</td><td><asp:TextBox ID="Point" runat="server" /><cc1:Validate ID="Validate11" runat="server" ControlToValidate="Point" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>属性</td><td><asp:CheckBoxList ID="CategorySet" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">上架</asp:ListItem><asp:ListItem>新品</asp:ListItem><asp:ListItem>推荐</asp:ListItem><asp:ListItem>热卖</asp:ListItem><asp:ListItem>特价</asp:ListItem></asp:CheckBoxList><cc1:HelpTip ID="HelpTip4" runat="server" Text="商品标记" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="Keywords" runat="server" /><cc1:Validate ID="Validate3" runat="server" ControlToValidate="Keywords" AllowEmpty="true" ErrorMessage="关键字" /></td></tr>
<tr><td>简介</td><td><asp:TextBox ID="ShortIntroduce" runat="server" /><cc1:Validate ID="Validate5" runat="server" ControlToValidate="ShortIntroduce" AllowEmpty="true" ErrorMessage="简介" /></td></tr>
<tr><td>图片</td><td><asp:HiddenField ID="SmallImages" runat="server" /></td></tr>
<tr><td>介绍</td><td><FCKeditorV2:FCKeditor ID="Introduce" runat="server" /></td></tr>
<tr><td></td><td><cc1:Submit ID="Save" runat="server" Text="保存" OnClick="Save_Click" /></td></tr>
</table>
</form>
</body>
</html>
