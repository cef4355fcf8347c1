#!/usr/bin/env python3
"""Stand-in for the maker's web server (update host), which cannot be had here.

- GET  /mgmt/files/<name>      serves the files of the update folder (update.xml and what it lists)
- GET  /win_updates/backup_tool/<name>   serves the same folder (the Microsoft.mshtml component)
- POST /mgmt/activation.php    the activation (licence) service: always refuses ("InvalidKey")
- POST /mgmt/errorreport.php   stores each error report it receives as a file in the reports folder

Usage: python3 stubs/maker_server.py --port 80 --files UPDATE_DIR --reports REPORT_DIR [--cert CERT --key KEY [--https-port 443]]
With a certificate and key it serves the same over HTTPS too. The program's example host names
point here by a hosts entry (see README).
"""
import argparse, os, ssl, threading, time, urllib.parse
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body, ctype='text/plain; charset=utf-8'):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = urllib.parse.unquote(urllib.parse.urlparse(self.path).path)
        for prefix in ('/mgmt/files/', '/win_updates/backup_tool/'):
            if path.startswith(prefix):
                name = os.path.normpath(path[len(prefix):]).lstrip('/')
                full = os.path.join(self.server.files, name)
                if not name.startswith('..') and os.path.isfile(full):
                    with open(full, 'rb') as f:
                        return self.answer(200, f.read(), 'application/octet-stream')
        self.answer(404, b'not found')

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        fields = urllib.parse.parse_qs(data.decode('utf-8'))
        path = urllib.parse.urlparse(self.path).path
        if path == '/mgmt/activation.php':
            return self.answer(200, b'InvalidKey\n')
        if path == '/mgmt/errorreport.php':
            os.makedirs(self.server.reports, exist_ok=True)
            name = os.path.join(self.server.reports, 'report-%d.txt' % time.time_ns())
            with open(name, 'w', encoding='utf-8') as f:
                for key in ('type', 'assembly', 'serial', 'message', 'exception'):
                    f.write('%s: %s\n' % (key, fields.get(key, [''])[0]))
            return self.answer(200, b'OK\n')
        self.answer(404, b'not found')


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=80)
    parser.add_argument('--files', default='update-files')
    parser.add_argument('--reports', default='error-reports')
    parser.add_argument('--cert')
    parser.add_argument('--key')
    parser.add_argument('--https-port', type=int, default=443)
    args = parser.parse_args()
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.files, server.reports = args.files, args.reports
    if args.cert and args.key:
        secure = ThreadingHTTPServer(('127.0.0.1', args.https_port), Handler)
        secure.files, secure.reports = args.files, args.reports
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(args.cert, args.key)
        secure.socket = context.wrap_socket(secure.socket, server_side=True)
        threading.Thread(target=secure.serve_forever, daemon=True).start()
    server.serve_forever()


if __name__ == '__main__':
    main()
