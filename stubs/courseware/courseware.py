#!/usr/bin/env python3
# Stand-in for the courseware service (www.courseware.example and the upload host), which cannot
# be reached here. The program reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT), so
# requests are routed by path whatever host they name; an https request's tunnel (CONNECT) is
# answered over TLS with the certificate CERT and its key KEY. It stores what it is sent in STORE
# and answers: install (errcode when pc is missing), bug reports, createCourse (errcode without
# token), uploads (answers the stored file's sign), and GETs from STORE (the remote update list).
# Usage: courseware.py PORT STORE CERT KEY
import hashlib, os, ssl, sys, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

STORE = sys.argv[2]


def record(name, text):
    with open(os.path.join(STORE, name), "a", encoding="utf-8") as f:
        f.write(time.strftime("%Y-%m-%d %H:%M:%S ") + text + "\n")


class Handler(BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        self.request = TLS.wrap_socket(self.connection, server_side=True)
        self.setup()
        self.handle()

    def answer(self, code, body, kind="text/xml; charset=utf-8"):
        data = body if isinstance(body, bytes) else body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        path = os.path.normpath(os.path.join(STORE, urlsplit(self.path).path.lstrip("/")))
        if path.startswith(os.path.abspath(STORE)) and os.path.isfile(path):
            self.answer(200, open(path, "rb").read())
        else:
            self.answer(404, "<root><errcode>404</errcode></root>")

    def do_POST(self):
        url = urlsplit(self.path)
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if url.path == "/upload":
            self.upload(parse_qs(url.query), body)
            return
        form = parse_qs(body.decode("utf-8"))
        if url.path == "/robot/collect/install":
            if not form.get("pc"):
                self.answer(200, "<root><errcode>1</errcode><msg>pc missing</msg></root>")
                return
            record("install.log", body.decode("utf-8"))
        elif url.path == "/robot/collect/bug":
            record("bug.log", form.get("msg", [""])[0])
        elif url.path == "/proact/createCourse":
            if not form.get("token"):
                self.answer(200, "<root><errcode>1</errcode><msg>token missing</msg></root>")
                return
            record("courses.log", body.decode("utf-8"))
        else:
            self.answer(404, "<root><errcode>404</errcode></root>")
            return
        self.answer(200, "<root><result>ok</result></root>")

    def upload(self, query, body):
        # WebClient.UploadFile sends the file as multipart/form-data: the part's content lies
        # between the first blank line and the closing boundary.
        boundary = body.split(b"\r\n", 1)[0]
        content = body.split(b"\r\n\r\n", 1)[1].rsplit(b"\r\n" + boundary, 1)[0]
        sign = hashlib.md5(content).hexdigest()
        name = os.path.basename(query.get("name", ["file"])[0])
        os.makedirs(os.path.join(STORE, "uploads"), exist_ok=True)
        with open(os.path.join(STORE, "uploads", sign + "_" + name), "wb") as f:
            f.write(content)
        record("uploads.log", "%s %s token=%s" % (sign, name, query.get("token", [""])[0]))
        self.answer(200, sign, "text/plain")


os.makedirs(STORE, exist_ok=True)
TLS = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
TLS.load_cert_chain(sys.argv[3], sys.argv[4])
ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
