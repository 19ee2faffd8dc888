#!/usr/bin/python3
"""Test stand-in for the manager's FTP update server (ftp://updates.example/ProdUpdate/AMP1-8-M/).

Serves DIR read-only to the one user that src/Class/CheckFtpUpdate.cs logs in with, using
Debian's python3-pyftpdlib.  NLST answers plain file names (CRLF-separated, sorted), which is
what DoCheckForUpdates (MainForm.UnitSetupAndFiles.cs) parses; passive mode answers with the address the client
connected to (--addr), so it works from another network namespace.  Fill DIR with ftpfiles.py.
Usage: ftpserver.py --root DIR --addr ADDR [--port 21]
"""
import argparse, logging, os, sys, time

USER, PASSWORD = "FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER"   # as in CheckFtpUpdate.cs


def import_pyftpdlib(wait):
    """pyftpdlib may still be being installed by apt: retry for up to `wait` seconds."""
    deadline = time.time() + wait
    while True:
        try:
            from pyftpdlib import authorizers, filesystems, handlers, servers
            return authorizers, filesystems, handlers, servers
        except ImportError:
            if time.time() > deadline:
                sys.exit("ftpserver.py: pyftpdlib missing; run: apt-get install -y python3-pyftpdlib")
            time.sleep(2)


def main():
    ap = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    ap.add_argument("--root", required=True, help="FTP root (contains ProdUpdate/AMP1-8-M/)")
    ap.add_argument("--addr", required=True, help="address to listen on, e.g. 10.77.0.2")
    ap.add_argument("--port", type=int, default=21)
    ap.add_argument("--pasv-ports", default="50000-50099", help="passive data port range LO-HI")
    ap.add_argument("--wait", type=float, default=120, help="seconds to wait for pyftpdlib to appear")
    ap.add_argument("-v", "--verbose", action="store_true", help="log every command and reply")
    args = ap.parse_args()
    if not os.path.isdir(args.root):
        sys.exit("ftpserver.py: no such directory: %s" % args.root)
    authorizers, filesystems, handlers, servers = import_pyftpdlib(args.wait)

    class SortedFS(filesystems.AbstractedFS):
        def listdir(self, path):                     # stable NLST/LIST order
            return sorted(super().listdir(path))

    auth = authorizers.DummyAuthorizer()
    auth.add_user(USER, PASSWORD, os.path.abspath(args.root), perm="elr")   # CWD, list, RETR only
    class Handler(handlers.FTPHandler):
        def ftp_OPTS(self, line):                    # .NET/Mono send "OPTS utf8 on" after login
            if line.strip().lower() == "utf8 on":
                return self.respond("200 UTF8 mode is always on.")
            return super().ftp_OPTS(line)

    handler = Handler
    handler.authorizer, handler.abstracted_fs = auth, SortedFS
    handler.banner = "AMP1-8-M update server stand-in ready."
    lo, hi = (int(p) for p in args.pasv_ports.split("-"))
    handler.passive_ports = range(lo, hi + 1)
    handler.permit_foreign_addresses = False
    logging.basicConfig(stream=sys.stderr, level=logging.DEBUG if args.verbose else logging.INFO,
                        format="%(asctime)s ftpserver %(message)s")
    server = servers.FTPServer((args.addr, args.port), handler)
    server.max_cons, server.max_cons_per_ip = 32, 16
    logging.info("serving %s on %s:%d (user %s)", os.path.abspath(args.root), args.addr, args.port, USER)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.close_all()


if __name__ == "__main__":
    main()
