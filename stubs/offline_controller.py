#!/usr/bin/python3
"""Stand-in for the offline arm controller that 002_MiviVia/src/UI/OfflineRobotForm.cs talks to
over UDP (through MiviVia.BaseClass.UDPSend). It is a stand-in: it runs no process and drives
no arm; it keeps the states it is set to and records what it receives.

Each datagram gets one reply datagram:
  download:  "F-start", then the file name, then the byte length, then the data in datagrams
             of 1024 bytes and one shorter last one (empty when the length is a multiple of
             1024), then "F-end"; each is answered "ok". The last data datagram is answered
             "ok" only when the bytes received add up to the length given, "F-end" only after
             that. The file is then saved under its own name in --save-dir.
  set:       "P-init", "P-start", "P-stop", "P-reloaddata", "R-initipaddress",
             "R-setpassthroughopen", "R-setpassthroughclose", "R-setuploadopen",
             "R-setuploadclose" -> "ok"
  queries:   "R-getpassthroughstate", "R-getuploadstate" -> "True" or "False" (both start False)
  anything else -> "error"
Every datagram is written as a line to the --record file (data datagrams as "data <n> bytes"),
followed by the reply, so a run can be checked.

  python3 stubs/offline_controller.py --port 15040 --record /tmp/offline.txt [--save-dir DIR]

Binds to 127.0.0.1; SIGTERM or Ctrl-C stops it.
"""
import argparse
import os
import signal
import socket
import sys

CHUNK = 1024


class Controller:
    def __init__(self, record, save_dir):
        self.record = record
        self.save_dir = save_dir
        self.passthrough = False
        self.upload = False
        self.step = "idle"  # idle, name, length, data, end
        self.name = ""
        self.length = 0
        self.data = bytearray()

    def write(self, line):
        with open(self.record, "a", encoding="utf-8") as f:
            f.write(line + "\n")

    def receive(self, datagram):
        if self.step == "data":
            self.write("data %d bytes" % len(datagram))
            self.data += datagram
            if len(self.data) > self.length:
                self.step = "idle"
                return "error"
            if len(datagram) == CHUNK:
                return "ok"
            # The shorter datagram is the last one.
            if len(self.data) != self.length:
                self.step = "idle"
                return "error"
            self.step = "end"
            return "ok"
        text = datagram.decode("utf-8", errors="replace")
        self.write(text)
        if self.step == "name":
            self.name = text
            self.step = "length"
            return "ok"
        if self.step == "length":
            if not text.isdigit():
                self.step = "idle"
                return "error"
            self.length = int(text)
            self.data = bytearray()
            self.step = "data"
            return "ok"
        if text == "F-start":
            self.step = "name"
            return "ok"
        if text == "F-end":
            if self.step != "end":
                return "error"
            self.step = "idle"
            path = os.path.join(self.save_dir, os.path.basename(self.name) or "download")
            with open(path, "wb") as f:
                f.write(self.data)
            self.write("saved %s (%d bytes)" % (path, len(self.data)))
            return "ok"
        self.step = "idle"
        if text in ("P-init", "P-start", "P-stop", "P-reloaddata", "R-initipaddress"):
            return "ok"
        if text in ("R-setpassthroughopen", "R-setpassthroughclose"):
            self.passthrough = text.endswith("open")
            return "ok"
        if text in ("R-setuploadopen", "R-setuploadclose"):
            self.upload = text.endswith("open")
            return "ok"
        if text == "R-getpassthroughstate":
            return str(self.passthrough)
        if text == "R-getuploadstate":
            return str(self.upload)
        return "error"


def stop(signum, frame):
    sys.exit(0)


def main():
    parser = argparse.ArgumentParser(description="offline controller stand-in")
    parser.add_argument("--port", type=int, default=15040)
    parser.add_argument("--record", required=True, help="file that every datagram is written to")
    parser.add_argument("--save-dir", help="where a downloaded file goes (default: the record's folder)")
    args = parser.parse_args()
    save_dir = args.save_dir or os.path.dirname(os.path.abspath(args.record))
    controller = Controller(args.record, save_dir)
    signal.signal(signal.SIGTERM, stop)
    with socket.socket(socket.AF_INET, socket.SOCK_DGRAM) as sock:
        sock.bind(("127.0.0.1", args.port))
        print("offline controller stand-in on 127.0.0.1:%d" % args.port, flush=True)
        try:
            while True:
                datagram, peer = sock.recvfrom(65536)
                answer = controller.receive(datagram)
                controller.write("-> " + answer)
                sock.sendto(answer.encode("utf-8"), peer)
        except KeyboardInterrupt:
            pass
    return 0


if __name__ == "__main__":
    sys.exit(main())
