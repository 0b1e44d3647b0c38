// Client script of the configuration pages.

// Puts the used capacity of the repository's audit database after its name.
function UpdatePercentCapacity(repository, spanId) {
    WebAuditConfig.WebServices.GetPercentCapacity(repository, function (text) {
        if (text)
            document.getElementById(spanId).appendChild(document.createTextNode(text));
    });
}

// Makes the repository's plus sign show or hide its date range rows. Each range shown gets its
// download state.
function CreateDatabaseExpander(expand, repository) {
    var plus = document.getElementById(repository + 'plus');
    var rows = document.querySelectorAll('tr[data-repository="' + CSS.escape(repository) + '"]');
    var toggle = function () {
        plus.textContent = expand ? '\u2212' : '+';
        for (var i = 0; i < rows.length; i++) {
            rows[i].style.display = expand ? '' : 'none';
            if (expand)
                UpdateDataRangeState(repository, rows[i]);
        }
        expand = !expand;
    };
    plus.onclick = toggle;
    toggle();
}

function UpdateDataRangeState(repository, row) {
    WebAuditConfig.DataRangeDownloadState.GetDataRangeDownloadState(repository, row.getAttribute('data-range'), function (status) {
        row.cells[1].textContent = AuditRemoting.ImportStatus.toString(status.State) + (status.HasGaps ? ' ' + dataRangeGapsText : '');
    });
}

function addDataButtonClick(repository) {
    addAuditDataDialog.show();
}
