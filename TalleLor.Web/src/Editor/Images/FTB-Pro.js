/* Client script of TalleLor.Controls.HtmlEditor (plain form): table, form and clean-up commands. */
FTB_FreeTextBox.prototype.InsertTableWindow = function () {
	var rows = parseInt(prompt('Rows:', '2'), 10), cols = parseInt(prompt('Columns:', '2'), 10);
	if (!(rows > 0 && cols > 0)) return;
	var html = '<table border="1" cellspacing="0" cellpadding="2">';
	for (var r = 0; r < rows; r++) {
		html += '<tr>';
		for (var c = 0; c < cols; c++) html += '<td>&nbsp;</td>';
		html += '</tr>';
	}
	this.InsertHtml(html + '</table>');
};
FTB_FreeTextBox.prototype.EditTable = function () {
	var table = this.GetNearest('table');
	if (!table) return;
	var border = prompt('Border:', table.border);
	if (border != null) { table.border = border; this.StoreHtml(); }
};
FTB_FreeTextBox.prototype.InsertTableRow = function (after) {
	var tr = this.GetNearest('tr');
	if (!tr) return;
	var row = tr.parentNode.insertRow(tr.sectionRowIndex + (after ? 1 : 0));
	for (var i = 0; i < tr.cells.length; i++) row.insertCell(-1).innerHTML = '&nbsp;';
	this.StoreHtml();
};
FTB_FreeTextBox.prototype.InsertTableRowAfter = function () { this.InsertTableRow(true); };
FTB_FreeTextBox.prototype.InsertTableRowBefore = function () { this.InsertTableRow(false); };
FTB_FreeTextBox.prototype.DeleteTableRow = function () {
	var tr = this.GetNearest('tr');
	if (tr) { tr.parentNode.removeChild(tr); this.StoreHtml(); }
};
FTB_FreeTextBox.prototype.InsertTableColumn = function (after) {
	var td = this.GetNearest('td'), table = this.GetNearest('table');
	if (!td || !table) return;
	var index = td.cellIndex + (after ? 1 : 0);
	for (var i = 0; i < table.rows.length; i++) table.rows[i].insertCell(Math.min(index, table.rows[i].cells.length)).innerHTML = '&nbsp;';
	this.StoreHtml();
};
FTB_FreeTextBox.prototype.InsertTableColumnAfter = function () { this.InsertTableColumn(true); };
FTB_FreeTextBox.prototype.InsertTableColumnBefore = function () { this.InsertTableColumn(false); };
FTB_FreeTextBox.prototype.DeleteTableColumn = function () {
	var td = this.GetNearest('td'), table = this.GetNearest('table');
	if (!td || !table) return;
	var index = td.cellIndex;
	for (var i = 0; i < table.rows.length; i++) if (table.rows[i].cells.length > index) table.rows[i].deleteCell(index);
	this.StoreHtml();
};
FTB_FreeTextBox.prototype.InsertForm = function () { this.InsertHtml('<form>&nbsp;</form>'); };
FTB_FreeTextBox.prototype.InsertTextBox = function () { this.InsertHtml('<input type="text" />'); };
FTB_FreeTextBox.prototype.InsertTextArea = function () { this.InsertHtml('<textarea></textarea>'); };
FTB_FreeTextBox.prototype.InsertRadioButton = function () { this.InsertHtml('<input type="radio" />'); };
FTB_FreeTextBox.prototype.InsertCheckBox = function () { this.InsertHtml('<input type="checkbox" />'); };
FTB_FreeTextBox.prototype.InsertDropDownList = function () { this.InsertHtml('<select></select>'); };
FTB_FreeTextBox.prototype.InsertButton = function () { this.InsertHtml('<input type="button" value="Button" />'); };
FTB_FreeTextBox.prototype.WordClean = function () {
	this.StoreHtml();
	this.designDoc.body.innerHTML = this.htmlEditor.value
		.replace(/<\/?o:[^>]*>/gi, '').replace(/\s(class|style|lang)="[^"]*"/gi, '');
	this.StoreHtml();
};
FTB_FreeTextBox.prototype.EditStyle = function () {
	var e = this.GetParentElement();
	if (e == this.designDoc.body) return;
	var style = prompt('Style:', e.getAttribute('style') || '');
	if (style != null) { e.setAttribute('style', style); this.StoreHtml(); }
};
