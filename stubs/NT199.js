//说明：NT199 USB Key 的替身（设备无法获得）：一把 Key，存在浏览器 localStorage 里，换页也在
var NT199 = {
    //说明：第一次用时放入与 UserInfo.sql 那一行相同的 Key
    key: function () {
        localStorage.NT199 = localStorage.NT199 || '{"id":"NT199-0001","seed":"5f3a9c2e7b1d4086","pin":"1234"}';
        return JSON.parse(localStorage.NT199);
    },
    open: function (pin) {
        var key = NT199.key();
        return key.pin == pin ? key : null;
    },
    //说明：挑战码接种子的 SHA1，小写十六进制
    digest: function (key, challenge) {
        return crypto.subtle.digest('SHA-1', new TextEncoder().encode(challenge + key.seed)).then(function (hash) {
            return Array.from(new Uint8Array(hash), function (b) { return (b + 256).toString(16).slice(1); }).join('');
        });
    }
};
