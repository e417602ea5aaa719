/* Client script of TalleLor.Controls.HtmlEditor (plain form): toolbar buttons and drop-down lists. */
function FTB_Button(id, commandIdentifier, customAction, customStateQuery, htmlModeEnabled, stateFunction) {
	this.id = id;
	this.commandIdentifier = commandIdentifier;
	this.customAction = customAction;
	this.htmlModeEnabled = htmlModeEnabled;
	this.td = document.getElementById(id);
	this.disabled = false;
}
FTB_Button.prototype.Initialize = function (ftb) {
	var button = this;
	this.ftb = ftb;
	if (this.td) this.td.onclick = function () { button.Click(); };
};
FTB_Button.prototype.Click = function () {
	if (this.ftb.mode != FTB_MODE_DESIGN && !this.htmlModeEnabled) return;
	if (this.customAction) {
		try { this.customAction.call(this); return; }
		catch (e) { if (!this.commandIdentifier) return; }
	}
	this.ftb.ExecuteCommand(this.commandIdentifier, null);
};

function FTB_DropDownList(id, commandIdentifier, customAction, customStateQuery, stateFunction) {
	this.id = id;
	this.commandIdentifier = commandIdentifier;
	this.customAction = customAction;
	this.list = document.getElementById(id);
}
FTB_DropDownList.prototype.Initialize = function (ftb) {
	var dropDown = this;
	this.ftb = ftb;
	if (this.list) this.list.onchange = function () { dropDown.Select(); };
};
FTB_DropDownList.prototype.Select = function () {
	var value = this.list.options[this.list.selectedIndex].value;
	if (value != '') {
		if (this.customAction) this.customAction.call(this);
		else this.ftb.ExecuteCommand(this.commandIdentifier, value);
	}
	this.list.selectedIndex = 0;
};
