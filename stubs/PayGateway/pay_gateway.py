#!/usr/bin/env python3
# Stand-in for the payment gateways (AliPay, TenPay) that TalleLor.Pay sends the customer to and asks
# to confirm a payment. They are outside billing services, not rebuilt: config/pay.config points each
# gateway's url at this server on this machine (default http://127.0.0.1:8082/). It never takes a
# payment: every request (the order form post, the redirect, AliPay's notify_verify check) is answered
# "unpaid", so no order is ever marked paid through it.
# Usage: python3 pay_gateway.py [port]   -- listens on 127.0.0.1 only.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def answer(self):
        body = b"unpaid"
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
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8082
    HTTPServer(("127.0.0.1", port), Handler).serve_forever()
