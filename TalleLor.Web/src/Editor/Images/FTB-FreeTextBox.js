/* Client script of TalleLor.Controls.HtmlEditor (plain form): the editor. The design iframe edits the
   HTML; every change is copied into the textarea (named with the control's ClientID), which is what posts back. */
function FTB_FreeTextBox(id, language, height, width, enableToolbars, readOnly, buttons, dropDownLists,
		breakMode, pasteMode, tabMode, startMode, clientSideTextChanged, designModeCss, designModeBodyTagCssClass,
		baseUrl, imageGalleryUrl, imageGalleryPath) {
	var ftb = this;
	this.id = id;
	this.htmlEditor = document.getElementById(id);
	this.designEditor = document.getElementById(id + '_designEditor');
	this.imageGalleryUrl = imageGalleryUrl;
	this.imageGalleryPath = imageGalleryPath;
	this.designDoc = this.designEditor.contentWindow.document;
	this.designDoc.open();
	this.designDoc.write('<html><head></head><body>' + this.htmlEditor.value + '</body></html>');
	this.designDoc.close();
	this.designDoc.designMode = 'on';
	this.mode = FTB_MODE_DESIGN;
	for (var i = 0; i < buttons.length; i++) buttons[i].Initialize(this);
	for (var j = 0; j < dropDownLists.length; j++) dropDownLists[j].Initialize(this);
	var designTab = document.getElementById(id + '_designModeTab'), htmlTab = document.getElementById(id + '_htmlModeTab');
	if (designTab) designTab.onclick = function () { ftb.GoToDesignMode(); };
	if (htmlTab) htmlTab.onclick = function () { ftb.GoToHtmlMode(); };
	var store = function () { ftb.StoreHtml(); };
	FTB_AddEvent(this.designDoc, 'keyup', store);
	FTB_AddEvent(this.designDoc, 'mouseup', store);
	FTB_AddEvent(this.designDoc, 'input', store);
	if (this.htmlEditor.form) FTB_AddEvent(this.htmlEditor.form, 'submit', store);
	if (startMode == FTB_MODE_HTML) this.GoToHtmlMode();
}
FTB_FreeTextBox.prototype.StoreHtml = function () {
	if (this.mode == FTB_MODE_DESIGN) this.htmlEditor.value = this.designDoc.body.innerHTML;
};
FTB_FreeTextBox.prototype.ShowArea = function (design) {
	document.getElementById(this.id + '_designEditorArea').style.display = design ? '' : 'none';
	document.getElementById(this.id + '_htmlEditorArea').style.display = design ? 'none' : '';
};
FTB_FreeTextBox.prototype.GoToDesignMode = function () {
	if (this.mode == FTB_MODE_DESIGN) return;
	this.designDoc.body.innerHTML = this.htmlEditor.value;
	this.mode = FTB_MODE_DESIGN;
	this.ShowArea(true);
};
FTB_FreeTextBox.prototype.GoToHtmlMode = function () {
	this.StoreHtml();
	this.mode = FTB_MODE_HTML;
	this.ShowArea(false);
};
FTB_FreeTextBox.prototype.Focus = function () {
	if (this.mode == FTB_MODE_DESIGN) this.designEditor.contentWindow.focus(); else this.htmlEditor.focus();
};
FTB_FreeTextBox.prototype.ExecuteCommand = function (command, value) {
	this.Focus();
	this.designDoc.execCommand(command, false, value);
	this.StoreHtml();
};
FTB_FreeTextBox.prototype.InsertHtml = function (html) {
	if (this.mode == FTB_MODE_DESIGN) { this.ExecuteCommand('insertHTML', html); return; }
	var t = this.htmlEditor, start = t.selectionStart || 0;
	t.value = t.value.substring(0, start) + html + t.value.substring(t.selectionEnd || start);
};
FTB_FreeTextBox.prototype.CreateLink = function () {
	var url = prompt('URL:', 'http://');
	if (url) this.ExecuteCommand('createLink', url);
};
FTB_FreeTextBox.prototype.InsertImage = function (src) {
	if (!src) src = prompt('Image URL:', 'http://');
	if (src) this.ExecuteCommand('insertImage', src);
};
FTB_FreeTextBox.prototype.InsertImageFromGallery = function () {
	window.open(this.imageGalleryUrl.replace(/\{0\}/g, this.imageGalleryPath) + '&ftb=' + this.id, 'gallery', 'width=700,height=600,scrollbars=yes,resizable=yes');
};
FTB_FreeTextBox.prototype.FontForeColorPicker = function () {
	var c = prompt('Color:', '#000000');
	if (c) this.ExecuteCommand('foreColor', c);
};
FTB_FreeTextBox.prototype.FontBackColorPicker = function () {
	var c = prompt('Color:', '#FFFF00');
	if (c) this.ExecuteCommand('hiliteColor', c);
};
FTB_FreeTextBox.prototype.adMode = function () { this.ExecuteCommand('cut', null); };
FTB_FreeTextBox.prototype.Copy = function () { this.ExecuteCommand('copy', null); };
FTB_FreeTextBox.prototype.Paste = function () { this.ExecuteCommand('paste', null); };
FTB_FreeTextBox.prototype.DeleteContents = function () { this.ExecuteCommand('delete', null); };
FTB_FreeTextBox.prototype.Undo = function () { this.ExecuteCommand('undo', null); };
FTB_FreeTextBox.prototype.Redo = function () { this.ExecuteCommand('redo', null); };
FTB_FreeTextBox.prototype.CanUndo = function () { return true; };
FTB_FreeTextBox.prototype.CanRedo = function () { return true; };
FTB_FreeTextBox.prototype.SelectAll = function () { this.ExecuteCommand('selectAll', null); };
FTB_FreeTextBox.prototype.Print = function () { this.designEditor.contentWindow.print(); };
FTB_FreeTextBox.prototype.Preview = function () {
	this.StoreHtml();
	var w = window.open('', 'preview');
	w.document.open(); w.document.write(this.htmlEditor.value); w.document.close();
};
FTB_FreeTextBox.prototype.GetParentElement = function () {
	var sel = this.designEditor.contentWindow.getSelection();
	var node = sel.rangeCount > 0 ? sel.getRangeAt(0).commonAncestorContainer : this.designDoc.body;
	return node.nodeType == 1 ? node : node.parentNode;
};
FTB_FreeTextBox.prototype.GetNearest = function (tagName) {
	for (var e = this.GetParentElement(); e && e != this.designDoc.body; e = e.parentNode)
		if (e.tagName && e.tagName.toLowerCase() == tagName) return e;
	return null;
};
FTB_FreeTextBox.prototype.IsInForm = function () { return this.GetNearest('form') != null; };
FTB_FreeTextBox.prototype.SetStyle = function (className) {
	var e = this.GetParentElement();
	if (e != this.designDoc.body) { e.className = className; this.StoreHtml(); }
};
FTB_FreeTextBox.prototype.GetStyle = function () { return this.GetParentElement().className; };
