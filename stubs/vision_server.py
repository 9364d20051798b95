#!/usr/bin/python3
"""Stand-in for the vision server that the point, pallet and client blocks ask over TCP
(002_MiviVia/src/ControlModule/ModuleProperty/Positionproperty.cs, Palletproperty.cs,
VisualCommunicationproperty.cs, and the ManualDebugging buttons in ControlModuleClass.18/19/20).
It is a stand-in: no camera is behind it; it answers with the values it is given.

Requests are "id,robotid,command[,fields...];" and each gets one reply, without terminator,
in the form the blocks' ReceiveCallback parses:
  id,robotid,pointredress;               -> id,robotid,pointredress,dx,dy,dz,dr
  id,robotid,palletredress;              -> id,robotid,palletredress,dx,dy,dz,dr
  id,robotid,palletArrayID;              -> id,robotid,palletArrayID,n,
        (the block reads the fourth field and wants five, so the fifth is left empty)
  id,robotid,pointcoordinates,x,y,z,r,h; -> id,robotid,pointcoordinates,x,y,z,r
        (the given point; without one, the pose the request carries is sent back)
  id,robotid,globalvars[,type-name#value...];
                                         -> id,robotid,globalvars[,type-name#value...]
        (the given variables; without any, the request's own are sent back)
Any other command is answered "id,robotid,command", which the blocks refuse.

Values come from the command line and/or a JSON file (--config), read again at every request
so a test can change them between requests; the file wins for the keys it holds:
  {"pointredress": [1.5, -2, 0, 0], "palletredress": [0, 0, 0, 0], "palletArrayID": 3,
   "pointcoordinates": [250, 10, -20, 45], "globalvars": {"int-count": 5, "float-speed": 1.5}}

  python3 stubs/vision_server.py --port 15030 [--pointredress 1.5,-2,0,0]
      [--palletredress 0,0,0,0] [--palletarrayid 3] [--pointcoordinates 250,10,-20,45]
      [--globalvars int-count#5,float-speed#1.5] [--config FILE]

Binds to 127.0.0.1; SIGTERM or Ctrl-C stops it.
"""
import argparse
import json
import signal
import socketserver
import sys


def four_numbers(text):
    values = text.split(",")
    if len(values) != 4:
        raise ValueError("four numbers wanted: %s" % text)
    for v in values:
        float(v)
    return [v.strip() for v in values]


def number_text(v):
    return str(int(v)) if isinstance(v, (int, float)) and float(v).is_integer() else str(v)


def var_entries(text):
    entries = [e for e in text.split(",") if e]
    for e in entries:
        if "#" not in e:
            raise ValueError("type-name#value wanted: %s" % e)
    return entries


class Answers:
    def __init__(self, args):
        self.args = args

    def values(self):
        """The values to answer with: command line, then the JSON file over it."""
        a = self.args
        v = {"pointredress": four_numbers(a.pointredress),
             "palletredress": four_numbers(a.palletredress),
             "palletArrayID": str(a.palletarrayid),
             "pointcoordinates": four_numbers(a.pointcoordinates) if a.pointcoordinates else None,
             "globalvars": var_entries(a.globalvars) if a.globalvars else None}
        if a.config:
            with open(a.config, encoding="utf-8") as f:
                c = json.load(f)
            for key in ("pointredress", "palletredress", "pointcoordinates"):
                if key in c:
                    v[key] = four_numbers(",".join(number_text(x) for x in c[key]))
            if "palletArrayID" in c:
                v["palletArrayID"] = str(int(c["palletArrayID"]))
            if "globalvars" in c:
                v["globalvars"] = ["%s#%s" % (k, str(x).lower() if isinstance(x, bool) else number_text(x))
                                   for k, x in c["globalvars"].items()]
        return v

    def reply(self, request):
        fields = [f.strip() for f in request.split(",")]
        if len(fields) < 3:
            return None
        head = fields[:3]
        command = fields[2]
        v = self.values()
        if command in ("pointredress", "palletredress"):
            return ",".join(head + v[command])
        if command == "palletArrayID":
            return ",".join(head + [v["palletArrayID"], ""])
        if command == "pointcoordinates":
            point = v["pointcoordinates"] or fields[3:7]
            return ",".join(head + point)
        if command == "globalvars":
            entries = v["globalvars"] if v["globalvars"] is not None else [f for f in fields[3:] if f]
            return ",".join(head + entries)
        return ",".join(head)


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        pending = ""
        while True:
            data = self.request.recv(4096)
            if not data:
                return
            pending += data.decode("utf-8", errors="replace")
            while ";" in pending:
                request, pending = pending.split(";", 1)
                request = request.strip()
                if not request:
                    continue
                try:
                    answer = self.server.answers.reply(request)
                except (OSError, ValueError) as err:
                    print("request %r not answered: %s" % (request, err), flush=True)
                    continue
                print("request %r -> %r" % (request, answer), flush=True)
                if answer is not None:
                    self.request.sendall(answer.encode("utf-8"))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def stop(signum, frame):
    sys.exit(0)


def main():
    parser = argparse.ArgumentParser(description="vision server stand-in")
    parser.add_argument("--port", type=int, default=15030)
    parser.add_argument("--pointredress", default="0,0,0,0", help="dx,dy,dz,dr")
    parser.add_argument("--palletredress", default="0,0,0,0", help="dx,dy,dz,dr")
    parser.add_argument("--palletarrayid", type=int, default=0)
    parser.add_argument("--pointcoordinates", help="x,y,z,r")
    parser.add_argument("--globalvars", help="type-name#value,... e.g. int-count#5")
    parser.add_argument("--config", help="JSON file with the values, read at every request")
    args = parser.parse_args()
    answers = Answers(args)
    answers.values()  # a bad value stops it here rather than at the first request
    signal.signal(signal.SIGTERM, stop)
    with Server(("127.0.0.1", args.port), Handler) as server:
        server.answers = answers
        print("vision server stand-in on 127.0.0.1:%d" % args.port, flush=True)
        try:
            server.serve_forever()
        except KeyboardInterrupt:
            pass
    return 0


if __name__ == "__main__":
    sys.exit(main())
