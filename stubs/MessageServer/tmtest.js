// Stand-in for the device connect tool; it is not the real one. Only the connect command:
//   node tmtest.js connect --message-server-url ws://HOST:PORT --address HOST:DEVICEPORT
// asks the message server stand-in to add a simulated device whose id is the address.
// Exit code 0 when the device is connected, 1 otherwise.
'use strict';

const net = require('net');

function option(name) {
    const index = process.argv.indexOf(name);
    return index > 0 ? process.argv[index + 1] : undefined;
}

function fail(message) {
    console.error(message);
    process.exit(1);
}

if (process.argv[2] !== 'connect' || !option('--message-server-url') || !option('--address')) {
    fail('usage: node tmtest.js connect --message-server-url ws://HOST:PORT --address HOST:PORT');
}

let url;
try {
    url = new URL(option('--message-server-url'));
} catch (error) {
    fail('Invalid message server url: ' + option('--message-server-url'));
}

const socket = net.connect({ host: url.hostname, port: parseInt(url.port, 10) }, () => {
    socket.write(JSON.stringify({ cmd: 'connect', address: option('--address') }) + '\n');
});
socket.setTimeout(10000, () => fail('No answer from the message server'));
socket.on('error', (error) => fail('Cannot reach the message server: ' + error.message));
socket.setEncoding('utf8');
let buffer = '';
socket.on('data', (chunk) => {
    buffer += chunk;
    if (buffer.indexOf('\n') < 0) {
        return;
    }

    const reply = JSON.parse(buffer.slice(0, buffer.indexOf('\n')));
    if (reply.error) {
        fail(reply.error);
    }

    console.log('Connected device ' + reply.result);
    process.exit(0);
});
