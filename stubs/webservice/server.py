#!/usr/bin/env python3
"""Stand-in for the state cadastre's web service, which cannot be reached from here: a small
HTTP service on 127.0.0.1 (port WEBSERVICE_PORT, 8095 by default) that the program's
ClassExternalSEI talks to.

POST /requests               a request package (ZIP): 400 and the reason when a part is missing,
                             403 when a signature does not verify, else 200 and a new number
GET  /requests/<n>/status    'В обработке' on the first query, 'Выполнено' after
GET  /requests/<n>/response  the finished request's response (ZIP): for an information request
                             (КВ, КП, КПТ) an XML with its CadastralNumber and GknType, for an
                             application a receipt listing the files received

Packages and states are kept in WEBSERVICE_DATA (a folder in the system's temp by default).
Signatures are checked with the openssl command line (detached CMS, DER).
"""
import io
import os
import re
import subprocess
import tempfile
import threading
import xml.etree.ElementTree as ET
import zipfile
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PORT = int(os.environ.get("WEBSERVICE_PORT", "8095"))
DATA = os.environ.get("WEBSERVICE_DATA", os.path.join(tempfile.gettempdir(), "webservice-%d" % PORT))
DONE = "Выполнено"
lock = threading.Lock()


def verifies(content, signature):
    with tempfile.TemporaryDirectory() as folder:
        x, sig = os.path.join(folder, "x"), os.path.join(folder, "x.sig")
        with open(x, "wb") as f:
            f.write(content)
        with open(sig, "wb") as f:
            f.write(signature)
        return subprocess.run(["openssl", "cms", "-verify", "-binary", "-inform", "DER", "-in", sig,
                               "-content", x, "-noverify", "-out", os.devnull],
                              stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL).returncode == 0


def check(package):
    """(code, reason) of a faulty package, None for a whole and signed one."""
    try:
        names = [n for n in zipfile.ZipFile(io.BytesIO(package)).namelist() if not n.endswith("/")]
    except zipfile.BadZipFile:
        return 400, "Пакет не является ZIP-архивом"
    if not [n for n in names if re.fullmatch(r"req_[^/]+\.xml", n)]:
        return 400, "В пакете нет файла заявки req_*.xml"
    z = zipfile.ZipFile(io.BytesIO(package))
    for name in names:
        if name.endswith(".sig"):
            if name[:-4] not in names:
                return 400, "В пакете нет файла %s, подписанного %s" % (name[:-4], name)
        elif name + ".sig" not in names:
            return 400, "В пакете нет файла подписи %s.sig" % name
    for name in names:
        if not name.endswith(".sig") and not verifies(z.read(name), z.read(name + ".sig")):
            return 403, "Подпись файла %s не прошла проверку" % name
    return None


def response(number, package):
    """The response ZIP of a finished request, built from its package."""
    z = zipfile.ZipFile(io.BytesIO(package))
    names = z.namelist()
    request = ET.fromstring(z.read([n for n in names if re.fullmatch(r"req_[^/]+\.xml", n)][0]))
    found = {e.tag.split("}")[-1]: (e.text or "").strip() for e in request.iter()}
    if "CadastralNumber" in found:
        root = ET.Element("Extract")
        for tag, text in (("Number", number), ("CadastralNumber", found["CadastralNumber"]),
                          ("GknType", found.get("GknType", "")), ("Date", datetime.now().isoformat())):
            ET.SubElement(root, tag).text = text
    else:
        root = ET.Element("Receipt")
        ET.SubElement(root, "Number").text = number
        for name in names:
            ET.SubElement(root, "File").text = name
    out = io.BytesIO()
    with zipfile.ZipFile(out, "w", zipfile.ZIP_DEFLATED) as result:
        result.writestr("response_%s.xml" % number, ET.tostring(root, encoding="utf-8", xml_declaration=True))
    return out.getvalue()


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body, kind="text/plain; charset=utf-8"):
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        if self.path.rstrip("/") != "/requests":
            return self.answer(404, "Нет такого адреса")
        package = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        fault = check(package)
        if fault:
            return self.answer(*fault)
        with lock:
            numbers = [int(n[3:11]) for n in os.listdir(DATA) if re.fullmatch(r"80-\d{8}\.zip", n)]
            number = "80-%08d" % (max(numbers, default=0) + 1)
            with open(os.path.join(DATA, number + ".zip"), "wb") as f:
                f.write(package)
        self.answer(200, number)

    def do_GET(self):
        m = re.fullmatch(r"/requests/(80-\d{8})/(status|response)", self.path)
        path = m and os.path.join(DATA, m.group(1) + ".zip")
        if not m or not os.path.exists(path):
            return self.answer(404, "Заявка не найдена")
        done = path + ".done"
        with lock:
            finished = os.path.exists(done)
            if m.group(2) == "status" and not finished:
                open(done, "w").close()
        if m.group(2) == "status":
            return self.answer(200, DONE if finished else "В обработке")
        if not finished:
            return self.answer(404, "Заявка ещё не выполнена")
        with open(path, "rb") as f:
            self.answer(200, response(m.group(1), f.read()), "application/zip")


if __name__ == "__main__":
    os.makedirs(DATA, exist_ok=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
