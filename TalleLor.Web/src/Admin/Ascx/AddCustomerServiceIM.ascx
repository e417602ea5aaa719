<%@ Control Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.Ascx.AddCustomerServiceIM" %>
<html>
<head><title>在线客服</title>
<script type="text/javascript">
function submit_Click(){ imTypeC.value = qqNumber.value != '' ? 1 : (wangwangNumber.value != '' ? 2 : (yahooNumber.value != '' ? 3 : type)); return true; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<p>QQ号码：<asp:TextBox ID="QQNumber" runat="server" /> 名称：<asp:TextBox ID="QQName" runat="server" /> 提示：<asp:TextBox ID="QQImageTip" runat="server" /></p>
<p>旺旺号码：<asp:TextBox ID="WangwangNumber" runat="server" /> 名称：<asp:TextBox ID="WangwangName" runat="server" /> 提示：<asp:TextBox ID="WangwangIamgeTip" runat="server" /></p>
<p>雅虎通号码：<asp:TextBox ID="YahooNumber" runat="server" /> 名称：<asp:TextBox ID="YahooName" runat="server" /> 提示：<asp:TextBox ID="YahooImageTip" runat="server" /></p>
<input type="hidden" id="IMType" runat="server" value="1" />
<input type="hidden" id="ShowMode" runat="server" value="1" />
<p><asp:Button ID="submit" runat="server" Text="添加" OnClick="submit_Click" /></p>
</form>
</body>
</html>
