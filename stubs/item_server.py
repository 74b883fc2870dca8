"""Replacement for the item server at http://chirp-server.example/Chirp/, which can't be had.

Keeps the items in memory while it runs. Start it with `python3 stubs/item_server.py PORT`
and point the program at it with http_proxy=http://127.0.0.1:PORT: requests then come in
proxy form, with the full address in the request line, which is read the same way.
"""
import secrets
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlsplit

items = {}
lock = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def route(self, path):
        url = urlsplit(self.path)
        if url.path != '/Chirp/' + path:
            self.reply(b'', status=404)
            return None
        return {k: v[0] for k, v in parse_qs(url.query).items()}

    def reply(self, body, headers=(), status=200):
        self.send_response(status)
        for name, value in headers:
            self.send_header(name, value)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    # Put.php?dataType=T&userId=U with the item's bytes as the body: answers with a new id.
    def do_POST(self):
        query = self.route('Put.php')
        if query is None:
            return
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        with lock:
            item_id = secrets.token_hex(5)
            while item_id in items:
                item_id = secrets.token_hex(5)
            items[item_id] = (query.get('dataType', ''), query.get('userId', ''), body)
        self.reply(item_id.encode())

    # Get.php?id=I: the kept bytes, their type and, URL-encoded, their sender.
    def do_GET(self):
        query = self.route('Get.php')
        if query is None:
            return
        with lock:
            item = items.get(query.get('id'))
        if item is None:
            self.reply(b'', status=404)
            return
        data_type, user_id, body = item
        self.reply(body, [('Content-Type', data_type), ('User-id', quote(user_id))])


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
