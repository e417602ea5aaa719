#!/usr/bin/env python3
# Stand-in for the vendor's licence / CD-key server (InceptCDKey.aspx) that TalleLor.Components'
# Utility/Submit reaches through TWeb at Utils.CheckUpdateServer (the CheckUpdateServer setting of
# TalleLor.Config, default http://127.0.0.1:8081/). It always refuses, in the reply format Submit reads
# ("code|||warrantType|||overDate"): action=newuser (CD-key activation) answers code 4 (CD-Key wrong),
# action=CheckUser (periodic check) code 1 (not valid), anything else (usage submit) code 0 (not OK).
# Usage: python3 licence_server.py [port]   -- listens on 127.0.0.1 only.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs

REFUSALS = {"newuser": "4", "CheckUser": "1"}


class Handler(BaseHTTPRequestHandler):
    def answer(self):
        query = parse_qs(urlparse(self.path).query)
        action = query.get("action", [""])[0]
        body = REFUSALS.get(action, "0").encode("ascii")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.answer()

    def do_POST(self):
        length = int(self.headers.get("Content-Length", "0"))
        self.rfile.read(length)
        self.answer()


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8081
    HTTPServer(("127.0.0.1", port), Handler).serve_forever()
