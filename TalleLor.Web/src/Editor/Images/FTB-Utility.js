/* Client script of TalleLor.Controls.HtmlEditor (plain form): event helper, constants, editor registry. */
function FTB_AddEvent(obj, evType, fn) {
	if (obj.addEventListener) obj.addEventListener(evType, fn, false);
	else if (obj.attachEvent) obj.attachEvent('on' + evType, fn);
}
var FTB_BREAK_P = 0, FTB_BREAK_BR = 1;
var FTB_PASTE_DEFAULT = 0;
var FTB_TAB_INSERTSPACES = 0;
var FTB_MODE_DESIGN = 0, FTB_MODE_HTML = 1, FTB_MODE_PREVIEW = 2;
var FTB_API = {};
