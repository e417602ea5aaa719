<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.AdminNavigation" %>
<html>
<head><title>网站导航</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="ListData" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundColumn DataField="NID" HeaderText="编号" ReadOnly="true" />
<asp:BoundColumn DataField="NName" HeaderText="名称" />
<asp:BoundColumn DataField="NUrl" HeaderText="地址" />
<asp:EditCommandColumn EditText="修改" UpdateText="保存" CancelText="取消" />
<asp:ButtonColumn DataTextField="Hidden" CommandName="Show" HeaderText="隐藏" />
<asp:ButtonColumn CommandName="Up" Text="上移" />
<asp:ButtonColumn CommandName="Down" Text="下移" />
<asp:ButtonColumn CommandName="Del" Text="删除" />
</Columns>
</asp:DataGrid>
<p>名称：<asp:TextBox ID="NName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="NName" ErrorMessage="请填写名称" />
地址：<asp:TextBox ID="Nurl" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="Nurl" ErrorMessage="请填写地址" /></p>
<asp:RadioButtonList ID="Hidden" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Text="显示" Selected="true" />
<asp:ListItem Value="1" Text="隐藏" />
</asp:RadioButtonList>
<p><asp:Button ID="Save" runat="server" Text="添加" /></p>
</form>
</body>
</html>
