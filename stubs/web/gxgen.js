/* Stands in for the GeneXus client runtime: posts the form for an event. */
var gx = {
	evt: function (name, grid, row, paging) {
		var f = document.forms[0], v = { _EventName: name, _EventGridId: grid || "", _EventRowId: row || "", GRIDPAGING: paging || "" };
		for (var n in v) {
			var i = f.elements[n] || f.appendChild(document.createElement("input"));
			i.type = "hidden";
			i.name = n;
			i.value = v[n];
		}
		f.submit();
		return false;
	}
};
