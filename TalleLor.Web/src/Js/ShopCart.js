// ShowDiv(id, show, type): called by the checkout buttons (Payment, OrderInfo, OrderFormSuccess) before they
// post; shows the element with that id if the page has one.
function ShowDiv(id, show, type) {
	var d = document.getElementById(id);
	if (d) d.style.display = "block";
}
