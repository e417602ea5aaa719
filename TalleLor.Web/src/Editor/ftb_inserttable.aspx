<%@ Page Language="C#" AutoEventWireup="true" Inherits="TalleLor.Web.Editor.ftb_inserttable" %>
<html>
<head><title>插入表格</title>
<script type="text/javascript">
function insertTable() {
	var rows = parseInt(document.getElementById('rows').value, 10), cols = parseInt(document.getElementById('cols').value, 10);
	if (!(rows > 0 && cols > 0)) return;
	var html = '<table border="' + document.getElementById('border').value + '" cellspacing="0" cellpadding="2">';
	for (var r = 0; r < rows; r++) {
		html += '<tr>';
		for (var c = 0; c < cols; c++) html += '<td>&nbsp;</td>';
		html += '</tr>';
	}
	window.returnValue = html + '</table>';
	window.close();
}
</script>
</head>
<body>
<p>行数：<input type="text" id="rows" value="2" /> 列数：<input type="text" id="cols" value="2" /> 边框：<input type="text" id="border" value="1" /></p>
<p><input type="button" value="插入" onclick="insertTable()" /> <input type="button" value="取消" onclick="window.close()" /></p>
</body>
</html>
