/*
 * Stand-in for the client-side dialog script ("ymPrompt") that the admin pages call.
 * It is not that library: it only shows the message with window.alert and then runs the
 * callback, which is either a function or a string of script such as 'back()'.
 * Pages call it detached (var Alert = ymPrompt.alert; Alert(msg, w, h, title)), so nothing
 * here depends on `this`.
 */
var ymPrompt = (function () {
    function run(callback) {
        if (typeof callback === 'function') {
            callback();
        } else if (typeof callback === 'string' && callback !== '') {
            (new Function(callback))();
        }
    }
    function show(msg, w, h, title, callback) {
        window.alert((title ? title + ': ' : '') + msg);
        run(callback);
    }
    return { alert: show, succeedInfo: show };
})();
