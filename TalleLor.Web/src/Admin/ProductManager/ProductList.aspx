<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.ProductManager.ProductList" %>
<%@ Register Assembly="TalleLor.Controls" Namespace="TalleLor.Controls" TagPrefix="cc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>商品</title></head>
<body>
<form id="form1" runat="server">
<p><asp:DropDownList ID="CategoryId" runat="server" /> <asp:DropDownList ID="BrandId" runat="server" />
<asp:DropDownList ID="State" runat="server"><asp:ListItem Value="0">所有类型</asp:ListItem><asp:ListItem Value="1">普通</asp:ListItem><asp:ListItem Value="2">实体</asp:ListItem><asp:ListItem Value="3">虚拟</asp:ListItem></asp:DropDownList>
关键字 <asp:TextBox ID="SearchKey" runat="server" /> <asp:Button ID="Search" runat="server" Text="搜索" OnClick="Search_Click" /></p>
<cc1:PageGrid ID="PageProducts" runat="server" AutoGenerateColumns="false" DataKeyNames="ProductId" OnRowDataBound="PageProducts_RowDataBound" OnRowCommand="PageProducts_RowCommand">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="ItemCheckBox" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="编号" DataField="Number" />
<asp:BoundField HeaderText="名称" DataField="Name" />
<asp:BoundField HeaderText="价格" DataField="SalePrice" />
<asp:TemplateField HeaderText="库存"><ItemTemplate><asp:TextBox ID="Stocks" runat="server" Text='<%# Eval("Stocks") %>' Columns="5" /><asp:Button ID="SaveStocks" runat="server" Text="保存" CommandName="SaveStocks" CommandArgument='<%# Eval("ProductId") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="上架"><ItemTemplate><cc1:StatePic ID="Shelve" runat="server" State='<%# Eval("Shelve") %>' CommandName="Shelve" CommandArgument='<%# Eval("ProductId") %>' AlternateText="上架" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="新品"><ItemTemplate><cc1:StatePic ID="Latest" runat="server" State='<%# Eval("Latest") %>' CommandName="Latest" CommandArgument='<%# Eval("ProductId") %>' AlternateText="新品" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="推荐"><ItemTemplate><cc1:StatePic ID="Recommend" runat="server" State='<%# Eval("Recommend") %>' CommandName="Recommend" CommandArgument='<%# Eval("ProductId") %>' AlternateText="推荐" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="热卖"><ItemTemplate><cc1:StatePic ID="Hotsale" runat="server" State='<%# Eval("Hotsale") %>' CommandName="Hotsale" CommandArgument='<%# Eval("ProductId") %>' AlternateText="热卖" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="特价"><ItemTemplate><cc1:StatePic ID="SpecialOffer" runat="server" State='<%# Eval("SpecialOffer") %>' CommandName="SpecialOffer" CommandArgument='<%# Eval("ProductId") %>' AlternateText="特价" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="折扣"><ItemTemplate><cc1:StatePic ID="Discount" runat="server" State='<%# Eval("Discount") %>' CommandName="Discount" CommandArgument='<%# Eval("ProductId") %>' AlternateText="折扣" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:HyperLink ID="Edit" runat="server" Text="编辑" /> <asp:LinkButton ID="Del" runat="server" Text="删除" CommandName="Del" CommandArgument='<%# Eval("ProductId") %>' OnClientClick="return confirm('确定要删除吗？');" /></ItemTemplate></asp:TemplateField>
</Columns>
</cc1:PageGrid>
<p>选中的商品: <asp:DropDownList ID="ProductState" runat="server">
<asp:ListItem Value="">请选择</asp:ListItem><asp:ListItem Value="del">删除</asp:ListItem>
<asp:ListItem Value="shelve">上架</asp:ListItem><asp:ListItem Value="not_shelve">下架</asp:ListItem>
<asp:ListItem Value="latest">新品</asp:ListItem><asp:ListItem Value="not_latest">取消新品</asp:ListItem>
<asp:ListItem Value="recommend">推荐</asp:ListItem><asp:ListItem Value="not_recommend">取消推荐</asp:ListItem>
<asp:ListItem Value="hotsale">热卖</asp:ListItem><asp:ListItem Value="not_hotsale">取消热卖</asp:ListItem>
<asp:ListItem Value="specialoffer">特价</asp:ListItem><asp:ListItem Value="not_specialoffer">取消特价</asp:ListItem>
<asp:ListItem Value="discount">折扣</asp:ListItem><asp:ListItem Value="not_discount">取消折扣</asp:ListItem>
</asp:DropDownList> <asp:Button ID="Save" runat="server" Text="执行" OnClick="Save_Click" /></p>
</form>
</body>
</html>
