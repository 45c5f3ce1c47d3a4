#!/usr/bin/env python3
"""Stand-in for the Firebase Cloud Messaging push server (not the real service).

POST /token hands out a new access token; POST /v1/projects/{id}/messages:send accepts a message
that names a device token, answers a new message name and keeps the message; a message without a
token is refused with an INVALID_ARGUMENT error. GET /messages lists what was accepted, for tests.
Usage: push_sunucusu.py PORT
"""
import json
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

kabul_edilenler = []


class Isleyici(BaseHTTPRequestHandler):
    def cevap(self, kod, veri):
        govde = json.dumps(veri).encode()
        self.send_response(kod)
        self.send_header("Content-Type", "application/json; charset=UTF-8")
        self.send_header("Content-Length", str(len(govde)))
        self.end_headers()
        self.wfile.write(govde)

    def do_GET(self):
        if self.path == "/messages":
            return self.cevap(200, kabul_edilenler)
        self.cevap(404, {"error": {"code": 404, "message": "not found", "status": "NOT_FOUND"}})

    def do_POST(self):
        govde = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        yol = self.path.split("?")[0]
        if yol == "/token":
            return self.cevap(200, {"access_token": "yerel-" + uuid.uuid4().hex, "expires_in": 3600, "token_type": "Bearer"})
        parca = yol.split("/")
        if len(parca) == 5 and parca[1] == "v1" and parca[2] == "projects" and parca[4] == "messages:send":
            mesaj = json.loads(govde or b"{}").get("message") or {}
            if not mesaj.get("token"):
                return self.cevap(400, {"error": {"code": 400, "message": "The registration token is missing.", "status": "INVALID_ARGUMENT"}})
            ad = "projects/%s/messages/%s" % (parca[3], uuid.uuid4().hex)
            kabul_edilenler.append({"name": ad, "message": mesaj})
            return self.cevap(200, {"name": ad})
        self.cevap(404, {"error": {"code": 404, "message": "not found", "status": "NOT_FOUND"}})

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Isleyici).serve_forever()
