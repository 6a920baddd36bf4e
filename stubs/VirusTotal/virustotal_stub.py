#!/usr/bin/env python3
"""Stand-in for the online virus-scanning service (public API v2: file/report, file/scan, file/rescan),
used for local runs and tests of the VirusTotal plug-in. Point the plug-in at it with
VIRUSTOTAL_URL=http://127.0.0.1:PORT. A GET of a report link (/file/<md5>/analysis/) answers with the stored
report of that MD5, 404 for an unknown one. A file counts positive on every engine when it holds the EICAR
test string, on none otherwise. Past --quota requests in the last minute it answers 204 with no body.

  python3 stubs/VirusTotal/virustotal_stub.py --port N --db FILE.json [--engines 60] [--quota 4]
"""
import argparse, hashlib, json, os, threading, time
from collections import deque
from datetime import datetime, timezone
from email.parser import BytesParser
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

# Built from parts so this file itself does not hold the test string.
EICAR = ("X5O!P%@AP[4\\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-" + "TEST-FILE!$H+H*").encode()

args = None
lock = threading.Lock()
recent = deque()


def load():
    if os.path.exists(args.db):
        with open(args.db) as f:
            return json.load(f)
    return {}


def save(db):
    with open(args.db, "w") as f:
        json.dump(db, f, indent=1)


def now():
    return datetime.now(timezone.utc).strftime("%Y-%m-%d %H:%M:%S")


def permalink(md5):
    return "http://127.0.0.1:%d/file/%s/analysis/" % (args.port, md5)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        # The report page behind a permalink: the stored report of that MD5.
        parts = self.path.strip("/").split("/")
        with lock:
            entry = load().get(parts[1].lower()) if len(parts) == 3 and parts[0] == "file" and parts[2] == "analysis" else None
        if entry is None:
            self.send_error(404)
            return
        self.answer(dict(entry, md5=parts[1].lower()))

    def answer(self, answer):
        data = json.dumps(answer).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        with lock:
            t = time.time()
            while recent and recent[0] < t - 60:
                recent.popleft()
            if len(recent) >= args.quota:
                self.send_response(204)
                self.end_headers()
                return
            recent.append(t)
            db = load()
            if self.path == "/file/scan":
                msg = BytesParser().parsebytes(b"Content-Type: " + self.headers["Content-Type"].encode() + b"\r\n\r\n" + body)
                data = next(p.get_payload(decode=True) for p in msg.get_payload()
                            if p.get_param("name", header="content-disposition") == "file")
                md5 = hashlib.md5(data).hexdigest()
                db[md5] = {"positives": args.engines if EICAR in data else 0, "total": args.engines, "scan_date": now()}
                save(db)
                answer = {"response_code": 1, "resource": md5, "md5": md5, "scan_id": "%s-%d" % (md5, t),
                          "permalink": permalink(md5), "verbose_msg": "Scan request successfully queued, come back later for the report"}
            elif self.path in ("/file/report", "/file/rescan"):
                md5 = parse_qs(body.decode()).get("resource", [""])[0].lower()
                entry = db.get(md5)
                if entry is None:
                    answer = {"response_code": 0, "resource": md5, "verbose_msg": "The requested resource is not among the finished, queued or pending scans"}
                elif self.path == "/file/rescan":
                    entry["scan_date"] = now()
                    save(db)
                    answer = {"response_code": 1, "resource": md5, "md5": md5, "scan_id": "%s-%d" % (md5, t), "permalink": permalink(md5)}
                else:
                    answer = dict(entry, response_code=1, resource=md5, md5=md5, permalink=permalink(md5), verbose_msg="Scan finished")
            else:
                self.send_error(404)
                return
        self.answer(answer)


if __name__ == "__main__":
    p = argparse.ArgumentParser()
    p.add_argument("--port", type=int, required=True)
    p.add_argument("--db", required=True)
    p.add_argument("--engines", type=int, default=60)
    p.add_argument("--quota", type=int, default=4, help="requests a minute")
    args = p.parse_args()
    ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
