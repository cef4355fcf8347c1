#!/usr/bin/env python3
"""Stand-in for the maker's web server (update host), which cannot be had here.

- GET  /mgmt/files/<name>      serves the files of the update folder (update.xml and what it lists)
- POST /mgmt/activation.php    the activation (licence) service: always refuses ("InvalidKey")
- POST /mgmt/errorreport.php   stores each error report it receives as a file in the reports folder

Usage: python3 stubs/maker_server.py --port 80 --files UPDATE_DIR --reports REPORT_DIR
The program's example host names point here by a hosts entry (see README).
"""
import argparse, os, time, urllib.parse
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
        if path.startswith('/mgmt/files/'):
            name = os.path.normpath(path[len('/mgmt/files/'):]).lstrip('/')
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
    args = parser.parse_args()
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.files, server.reports = args.files, args.reports
    server.serve_forever()


if __name__ == '__main__':
    main()
