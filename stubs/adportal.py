#!/usr/bin/env python3
# Stand-in for the self-promotion ad portal that JsonParsing posts to (standard library only).
# python3 stubs/adportal.py PORT listens on 127.0.0.1 (PORT 0 picks a free one) and prints its port. JsonParsing's
# fixed host reaches it through http_proxy=http://127.0.0.1:PORT, so each request names the full address.
import json, struct, sys, zlib
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit


def png(width, height):
    """A blank white greyscale PNG."""
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    rows = (b"\0" + b"\xff" * width) * height
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 0, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b""))


class Portal(BaseHTTPRequestHandler):
    def reply(self, kind, body):
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        """The banner after recent_banner, for the game, store and orientation that the form names."""
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(int(self.headers["Content-Length"])).decode()).items()}
        banner = int(form["recent_banner"]) + 1
        site = "http://" + self.headers["Host"] + "/advertisement_portal"
        self.reply("application/json", json.dumps({
            "link": f"{site}/go/{form['key']}/{form['banner_type']}/{form['game_id']}/{banner}",
            "banner_id": banner,
            "image": f"{site}/images/{banner}_{form['imageType']}.png"}).encode())

    def do_GET(self):
        """A banner's image: imageType 1 is wide, 2 is tall."""
        wide = urlsplit(self.path).path.endswith("_1.png")
        self.reply("image/png", png(320, 50) if wide else png(50, 320))


server = HTTPServer(("127.0.0.1", int(sys.argv[1])), Portal)
print(server.server_port, flush=True)
server.serve_forever()
