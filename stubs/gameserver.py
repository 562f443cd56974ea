#!/usr/bin/env python3
"""Stand-in for the game's web server: stubs/res/ files and the login and register API, also as
a proxy (http_proxy=http://127.0.0.1:8765). Usage: python3 stubs/gameserver.py [port]"""
import http.server, os, secrets, sys, urllib.parse

RES = os.path.join(os.path.dirname(os.path.abspath(__file__)), "res")
VERSION = 1
accounts = {"locked": ("locked", True)}  # name: (password, locked)


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, code, body):
        self.send_response(code)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        name = urllib.parse.urlsplit(self.path).path.partition("/res/")[2]
        path = os.path.join(RES, os.path.basename(name))
        if name and os.path.isfile(path):
            with open(path, "rb") as f:
                return self.answer(200, f.read())
        self.answer(404, b"not found")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        form = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        name, password = form.get("username", "").lower(), form.get("password", "")
        api = urllib.parse.urlsplit(self.path).path
        if api == "/api/RegLauncher":
            if not name or not password:
                text = "Tên tài khoản và mật khẩu không được để trống."
            elif name in accounts:
                text = "Tên tài khoản đã tồn tại."
            else:
                accounts[name] = (password, False)
                text = "Đăng ký thành công."
        elif api == "/api/LauncherLogin":
            account = accounts.get(name)
            if not form.get("version", "").isdigit() or int(form["version"]) < VERSION:
                text = "-99"
            elif not account or account[0] != password:
                text = "1"
            elif account[1]:
                text = "0"
            else:
                text = '"%s"' % secrets.token_hex(16)
        else:
            return self.answer(404, b"not found")
        self.answer(200, text.encode())


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
