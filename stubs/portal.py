#!/usr/bin/env python3
"""Stand-in for the web portal that the program posts the real-time values to (the Internet box
of the Monitor tab). It is not the real portal: it listens on 127.0.0.1:PORT, accepts the form
post on any path, appends the fields it received as one JSON line to LOG, and answers with the
text the program takes for success.

    portal.py PORT LOG
"""
import json, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer


class Portal(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        fields = dict(urllib.parse.parse_qsl(body, keep_blank_values=True))
        with open(sys.argv[2], "a") as log:
            log.write(json.dumps(fields) + "\n")
        reply = "The data below has been posted successfully\n" + "\n".join("%s=%s" % f for f in fields.items())
        data = reply.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Portal).serve_forever()
