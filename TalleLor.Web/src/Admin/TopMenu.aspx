<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Admin.TopMenu" %>
<html>
<head><title>管理后台</title>
<script type="text/javascript">
function LoginOut() { return confirm('确定要退出吗？'); }
function initLocation(lo) { parent.main.location = lo; }
function setMainLocation(w) { new Image().src = 'TopMenu.aspx?op=13&lo=' + encodeURIComponent(w.location.href); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:HyperLink ID="ShopIndex" runat="server" Text="商店首页" />
<asp:LinkButton ID="LoginOut" runat="server" Text="退出" />
</form>
</body>
</html>
