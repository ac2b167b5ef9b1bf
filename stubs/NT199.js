//说明：NT199 USB Key（设备）的替身：一把 Key，存在 localStorage 里
var NT199 = {
    //说明：初始 Key 与 UserInfo.sql 那一行相同
    key: function () {
        localStorage.NT199 = localStorage.NT199 || '{"id":"NT199-0001","seed":"5f3a9c2e7b1d4086","pin":"1234","mem":""}';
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
    },
    //说明：存储区读写，地址从 0 起
    read: function (address, length) {
        return NT199.key().mem.substr(address, length);
    },
    write: function (address, data) {
        var mem = NT199.key().mem;
        NT199.set('mem', mem.padEnd(address).slice(0, address) + data + mem.slice(address + data.length));
    },
    set: function (field, value) {
        var key = NT199.key();
        key[field] = value;
        localStorage.NT199 = JSON.stringify(key);
    },
    //说明：旧 PIN 对才改
    changePin: function (oldPin, newPin) {
        var key = NT199.open(oldPin);
        if (key) {
            NT199.set('pin', newPin);
        }
        return key != null;
    }
};
