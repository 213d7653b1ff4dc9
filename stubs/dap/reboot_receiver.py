#!/usr/bin/env python3
# Stand-in for the DAPs' control port, for "Reboot all DAPs" of dapconf's status page: a UDP listener on
# this machine at the DAPs' first port (DapFirstPort in dapconf.exe.config, 6000). A DAP of the system
# is reached here when its address in rpnadm.txt is one of this machine's (127.0.0.1). Each message
# that arrives is printed as one line "<sender ip>:<port> <bytes in hex>"; no DAP is rebooted.
# Usage: python3 stubs/dap/reboot_receiver.py [address [port]]   (default 127.0.0.1 6000)
import socket
import sys

address = sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1"
port = int(sys.argv[2]) if len(sys.argv) > 2 else 6000
with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as sock:
    sock.bind((address, port))
    print("listening on %s:%d" % (address, port), flush=True)
    while True:
        data, sender = sock.recvfrom(65535)
        print("%s:%d %s" % (sender[0], sender[1], data.hex()), flush=True)
