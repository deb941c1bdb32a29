/* wwcaes: a change of a filter refreshes the grid. */
["vCAETCFE", "vCAESERIE", "vCAEDNRO", "vCAESUCURSALDGICOD"].forEach(function (id) {
	document.getElementById(id).onchange = function () { gx.evt("REFRESH"); };
});
