#!/usr/bin/env python3
"""Stand-in for the licence service: answers /device/status and /device/activation in the JSON
shape Device reads, and always refuses (not registered; activation is an error).
Usage: licence_server.py [PORT]  (listens on 127.0.0.1, port 8765 unless given)."""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        path = urlparse(self.path).path
        if path == "/device/status":
            body = {"melverio": {"error": False, "data": {"registered": False}}}
        elif path == "/device/activation":
            body = {"melverio": {"error": True, "message": "Licence refused"}}
        else:
            self.send_error(404)
            return
        data = json.dumps(body).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8765), Handler).serve_forever()
