#!/usr/bin/env python3
"""Stand-in for the Confixx hosting panel, which cannot be had here.

Serves the pages the program's backup and restore actions read, for one account:
  /                                                login page, form "loginform" (username, password)
  /login.php                                       checks the login; a wrong one names "Benutzername und Passwort"
  /user/<name>/ver_xp30_frame_left_nav_tree.php   left menu with the backup entry
  /user/<name>/tools_backup.php                    backup form "form1"; state "inaktiv", or "geplant" while pending
  /user/<name>/tools_restore.php                   restore form "form1", same states
  /version.php                                     "Version 3.3.0 Pro", or the --version given
A submitted backup writes files.tar.gz, mysql.tar.gz and html.tar.gz of the account folder's
files/, mysql/ and html/ into its backup/ folder; a submitted restore unpacks the archives found
in restore/ back into those folders. The account's FTP server serves the same folder.

Usage: python3 stubs/confixx_panel.py --port 8081 --user web1 --password geheim --account DIR [--delay 2] [--version "3.3.0 Pro"]
"""
import argparse, http.cookies, os, secrets, shutil, tarfile, threading, time, urllib.parse
from http.server import ThreadingHTTPServer, BaseHTTPRequestHandler

PARTS = ('files', 'mysql', 'html')


def page(title, body):
    return ('<!DOCTYPE html>\n<html><head><meta charset="utf-8"><title>Confixx - %s</title></head>\n'
            '<body>\n<h1>%s</h1>\n%s\n</body></html>\n' % (title, title, body)).encode('utf-8')


class Panel:
    def __init__(self, args):
        self.args = args
        self.sessions = set()
        self.pending = {'backup': False, 'restore': False}
        self.lock = threading.Lock()

    def run_job(self, kind, parts):
        def work():
            time.sleep(self.args.delay)
            account = self.args.account
            for part in parts:
                source = os.path.join(account, part)
                if kind == 'backup':
                    os.makedirs(os.path.join(account, 'backup'), exist_ok=True)
                    os.makedirs(source, exist_ok=True)
                    with tarfile.open(os.path.join(account, 'backup', part + '.tar.gz'), 'w:gz') as archive:
                        for name in sorted(os.listdir(source)):
                            archive.add(os.path.join(source, name), arcname=name)
                else:
                    archive_path = os.path.join(account, 'restore', part + '.tar.gz')
                    if not os.path.isfile(archive_path):
                        continue
                    shutil.rmtree(source, ignore_errors=True)
                    os.makedirs(source)
                    with tarfile.open(archive_path, 'r:gz') as archive:
                        archive.extractall(source)
            with self.lock:
                self.pending[kind] = False
        with self.lock:
            self.pending[kind] = True
        threading.Thread(target=work, daemon=True).start()


class Handler(BaseHTTPRequestHandler):
    def answer(self, body, cookie=None):
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        if cookie:
            self.send_header('Set-Cookie', 'confixx_session=%s; Path=/' % cookie)
        self.end_headers()
        self.wfile.write(body)

    def logged_in(self):
        cookie = http.cookies.SimpleCookie(self.headers.get('Cookie', ''))
        return 'confixx_session' in cookie and cookie['confixx_session'].value in self.server.panel.sessions

    def login_page(self, note=''):
        return page('Login', '%s<form name="loginform" id="loginform" method="post" action="/login.php">\n'
                    'Benutzer: <input type="text" name="username" value=""><br>\n'
                    'Passwort: <input type="password" name="password" value=""><br>\n'
                    '<input type="submit" name="login" value="Login">\n</form>' % note)

    def tool_page(self, kind):
        panel = self.server.panel
        state = 'geplant' if panel.pending[kind] else 'inaktiv'
        boxes = ''.join('<input type="checkbox" name="%s_%s" value="1"> %s<br>\n' % (kind, part, part) for part in PARTS)
        return page('Tools - %s' % kind.capitalize(), '<form name="form1" id="form1" method="post" action="tools_%s.php">\n%s'
                    '<input type="submit" name="start" value="Starten">\n</form>\n<p>Status: %s</p>' % (kind, boxes, state))

    def route(self, fields):
        panel = self.server.panel
        user = panel.args.user
        path = urllib.parse.urlparse(self.path).path
        if path == '/version.php':
            return self.answer(page('Info', '<pre>\nConfixx\nVersion %s\n</pre>' % panel.args.version))
        if path == '/login.php' and fields is not None:
            if fields.get('username') == [user] and fields.get('password') == [panel.args.password]:
                session = secrets.token_hex(16)
                panel.sessions.add(session)
                return self.answer(page('Willkommen', '<p>Angemeldet als %s</p>' % user), session)
            return self.answer(self.login_page('<p>Bitte prüfen Sie Benutzername und Passwort.</p>\n'))
        if not path.startswith('/user/%s/' % user) or not self.logged_in():
            return self.answer(self.login_page())
        tool = path[len('/user/%s/' % user):]
        if tool == 'ver_xp30_frame_left_nav_tree.php':
            return self.answer(page('Menü', '<a href="tools_backup.php">Backup</a><br>\n<a href="tools_restore.php">Restore</a>'))
        for kind in ('backup', 'restore'):
            if tool == 'tools_%s.php' % kind:
                if fields is not None:
                    parts = [part for part in PARTS if ('%s_%s' % (kind, part)) in fields]
                    panel.run_job(kind, parts)
                return self.answer(self.tool_page(kind))
        self.send_error(404)

    def do_GET(self):
        self.route(None)

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8')
        self.route(urllib.parse.parse_qs(data))


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument('--port', type=int, default=8081)
    parser.add_argument('--user', required=True)
    parser.add_argument('--password', required=True)
    parser.add_argument('--account', required=True)
    parser.add_argument('--delay', type=float, default=2)
    parser.add_argument('--version', default='3.3.0 Pro')
    args = parser.parse_args()
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    server.panel = Panel(args)
    server.serve_forever()


if __name__ == '__main__':
    main()
