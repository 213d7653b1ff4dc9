#!/usr/bin/env python3
# Stand-in for the DAPs (DECT access points) of a PC-less system: the device is not rebuilt; this
# tiny HTTP server only serves what dapconf's "Download from DECT System" fetches from a DAP,
# the system's configuration at /dapcfg.txt (and any other file), from a folder on this machine.
# Usage: dap.py FOLDER [ADDRESS] [PORT]   (defaults 127.0.0.1 and 80); in dapconf enter
# ADDRESS, or ADDRESS:PORT when the port is not 80, as the DAP IP address.
import functools
import http.server
import sys

folder = sys.argv[1]
address = sys.argv[2] if len(sys.argv) > 2 else "127.0.0.1"
port = int(sys.argv[3]) if len(sys.argv) > 3 else 80
handler = functools.partial(http.server.SimpleHTTPRequestHandler, directory=folder)
server = http.server.HTTPServer((address, port), handler)
print("DAP stand-in serving %s on %s:%d" % (folder, address, server.server_port), flush=True)
server.serve_forever()
