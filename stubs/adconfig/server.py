#!/usr/bin/env python3
"""Stand-in for the ad-config server that dataFetchScript asks, which can't be had here.

Bound to 127.0.0.1, it takes requests as a proxy receives them, with the whole address
(GET http://www.adconfig.example/getdata/<Account>.php?ID=<game>), and answers with the comma
list that adconfig.txt beside it holds for that account and game; any other request gets 404.
Start it, then the game with http_proxy=http://127.0.0.1:PORT.
Usage: python3 stubs/adconfig/server.py [PORT]   (default 8080)
"""
import os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'adconfig.txt')


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        game = parse_qs(url.query).get('ID', [''])[0]
        codes = None
        if url.hostname == 'www.adconfig.example' and url.path.startswith('/getdata/') and url.path.endswith('.php'):
            account = url.path[len('/getdata/'):-len('.php')]
            with open(DATA) as data:
                for line in data:
                    fields = line.split('#')[0].split()
                    if len(fields) == 3 and fields[:2] == [account, game]:
                        codes = fields[2]
        body = (codes or 'not found').encode()
        self.send_response(200 if codes else 404)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8080
    print('ad-config stand-in on 127.0.0.1:%d' % port, flush=True)
    HTTPServer(('127.0.0.1', port), Handler).serve_forever()
