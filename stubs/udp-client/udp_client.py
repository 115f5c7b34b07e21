#!/usr/bin/env python3
"""Stand-in for the UDP remote-control client (another program on another machine): sends one
command to the tool's UDP service (Telritix.NetworkDataTransfer.UDPTransferClass) and prints
the reply. For "STREAM 1" it then prints the sample packets it receives for a few seconds,
each as its little-endian uint32 channel values (slot A, then slot B).

Usage: python3 udp_client.py [--port 47020] [--seconds 3] COMMAND [ARGS...]
  e.g. python3 udp_client.py STATUS
       python3 udp_client.py OPENVIEW Graph View
       python3 udp_client.py STREAM 1
The wire format is described at the top of Telritix/NetworkDataTransfer/UDPTransferClass.cs.
"""
import argparse
import socket
import struct
import sys
import time


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=47020)
    ap.add_argument("--seconds", type=float, default=3.0)
    ap.add_argument("--timeout", type=float, default=30.0)
    ap.add_argument("command", nargs="+")
    a = ap.parse_args()

    cmd = " ".join(a.command)
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    s.settimeout(a.timeout)
    s.sendto(cmd.encode("ascii"), ("127.0.0.1", a.port))
    try:
        reply, _ = s.recvfrom(65536)
    except socket.timeout:
        print("no reply", file=sys.stderr)
        return 1
    text = reply.decode("ascii", "replace")
    print(text)
    words = cmd.split()
    if words[0].upper() == "STREAM" and len(words) > 1 and words[1] == "1" and text.startswith("OK"):
        end = time.time() + a.seconds
        count = 0
        while time.time() < end:
            s.settimeout(max(0.01, end - time.time()))
            try:
                pkt, _ = s.recvfrom(65536)
            except socket.timeout:
                break
            n = len(pkt) // 4
            print("sample", " ".join(str(v) for v in struct.unpack("<%dI" % n, pkt[:4 * n])))
            count += 1
        print("samples received:", count)
    return 0 if text.startswith("OK") else 2


if __name__ == "__main__":
    sys.exit(main())
