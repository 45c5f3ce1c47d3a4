#!/usr/bin/env python3
"""Stand-in for the licence web service (SOAP 1.1, /WebLisansService.asmx); not the real service.

It answers CepLisansLogin and CepRaporSave from the request it got and always refuses: the result
names the device and is never "OK".
Usage: lisans_sunucusu.py PORT
"""
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
NS = "http://tempuri.org/"


class Isleyici(BaseHTTPRequestHandler):
    def do_POST(self):
        govde = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if self.path.split("?")[0] != "/WebLisansService.asmx":
            self.send_response(404)
            self.end_headers()
            return
        istek = ET.fromstring(govde).find("{%s}Body" % SOAP)[0]
        islem = istek.tag.split("}")[-1]
        imei = istek.findtext("{%s}Imei" % NS) or ""
        sonuc = "Lisans reddedildi: %s cihazi icin gecerli lisans yok" % imei
        xml = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>'
               '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse></soap:Body></soap:Envelope>'
               % (SOAP, islem, NS, islem, escape(sonuc), islem, islem)).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(xml)))
        self.end_headers()
        self.wfile.write(xml)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Isleyici).serve_forever()
