#!/usr/bin/env python3
"""Stand-in for a SQL Server instance, for DataServer.SqlServer on a machine that has none.

Listens on 127.0.0.1 at the port given on the command line and speaks as much TDS ([MS-TDS]) as
the managed System.Data.SqlClient needs: PRELOGIN (encryption not supported), LOGIN7, SQL batches
and parameterised RPC calls (sp_executesql). Each statement runs on an SQLite database (in memory,
or the file given as the second argument) and comes back as rows or as the affected-row count; a
statement that SQLite rejects comes back as an ERROR token.

    python3 tds_server.py PORT [DBFILE]
"""
import socketserver
import sqlite3
import struct
import sys
import threading

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General_CI_AS
PLP_NULL = 0xFFFFFFFFFFFFFFFF
lock = threading.Lock()
db = None


def ucs2(s):
    return s.encode('utf-16-le')


def b_varchar(s):
    return bytes([len(s)]) + ucs2(s)


def token(tok, body):
    return bytes([tok]) + struct.pack('<H', len(body)) + body


def done(tok, status, count=0):
    return bytes([tok]) + struct.pack('<HHQ', status, 0, count)


def error(msg):
    body = struct.pack('<iBB', 50000, 1, 16) + struct.pack('<H', len(msg)) + ucs2(msg)
    return token(0xAA, body + b_varchar('tds_server') + b_varchar('') + struct.pack('<i', 1))


def plp(data):
    if data is None:
        return struct.pack('<Q', PLP_NULL)
    out = struct.pack('<Q', len(data))
    if data:
        out += struct.pack('<I', len(data)) + data
    return out + struct.pack('<I', 0)


def results(cur, rows):
    """COLMETADATA and ROW tokens; a column's type follows its first non-NULL value."""
    kinds = []
    for i in range(len(cur.description)):
        seen = {type(r[i]) for r in rows if r[i] is not None}
        kinds.append(seen.pop() if len(seen) == 1 else str)
    meta = struct.pack('<H', len(kinds))
    for (name, *_), kind in zip(cur.description, kinds):
        if kind is int:
            info = bytes([0x26, 8])
        elif kind is float:
            info = bytes([0x6D, 8])
        elif kind is bytes:
            info = bytes([0xA5, 0xFF, 0xFF])
        else:
            info = bytes([0xE7, 0xFF, 0xFF]) + COLLATION
        meta += struct.pack('<IH', 0, 1) + info + b_varchar(name)
    out = bytes([0x81]) + meta
    for r in rows:
        out += b'\xd1'
        for v, kind in zip(r, kinds):
            if kind is int:
                out += b'\x00' if v is None else b'\x08' + struct.pack('<q', v)
            elif kind is float:
                out += b'\x00' if v is None else b'\x08' + struct.pack('<d', v)
            elif kind is bytes:
                out += plp(v)
            else:
                out += plp(None if v is None else ucs2(str(v)))
    return out


def run(sql, params, inproc):
    """Runs one statement; returns its tokens, ending in DONE (batch) or DONEINPROC (RPC)."""
    tok = 0xFF if inproc else 0xFD
    try:
        with lock:
            cur = db.execute(sql, params)
            rows = cur.fetchall() if cur.description else None
            count = cur.rowcount
    except (sqlite3.Error, ValueError) as e:
        return error(str(e)) + done(tok, 0x02)
    if rows is not None:
        return results(cur, rows) + done(tok, 0x10, len(rows))
    return done(tok, 0x10, count) if count >= 0 else done(tok, 0)


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack('<' + fmt, self.take(struct.calcsize('<' + fmt)))[0]

    def skip_headers(self):
        self.take(self.unpack('I') - 4)


def read_value(r):
    """One RPC parameter value after its TYPE_INFO."""
    t = r.unpack('B')
    if t in (0x26, 0x68, 0x6D):  # INTN, BITN, FLTN
        r.take(1)
        n = r.unpack('B')
        raw = r.take(n)
        if n == 0:
            return None
        if t == 0x6D:
            return struct.unpack('<f' if n == 4 else '<d', raw)[0]
        return int.from_bytes(raw, 'little', signed=True)
    if t in (0xE7, 0xEF, 0xA7, 0xAF):  # NVARCHAR, NCHAR, VARCHAR, CHAR
        maxlen = r.unpack('H')
        r.take(5)
        enc = 'utf-16-le' if t in (0xE7, 0xEF) else 'latin-1'
        if maxlen == 0xFFFF:
            total = r.unpack('Q')
            if total == PLP_NULL:
                return None
            data = b''
            while True:
                n = r.unpack('I')
                if n == 0:
                    return data.decode(enc)
                data += r.take(n)
        n = r.unpack('H')
        return None if n == 0xFFFF else r.take(n).decode(enc)
    raise ValueError('parameter type 0x%02X is not supported' % t)


def rpc(payload):
    r = Reader(payload)
    r.skip_headers()
    n = r.unpack('H')
    proc = r.unpack('H') if n == 0xFFFF else r.take(2 * n).decode('utf-16-le')
    r.take(2)
    if proc not in (10, 'sp_executesql'):
        return error('only sp_executesql is supported') + done(0xFE, 0x02)
    args = []
    try:
        while r.pos < len(r.data):
            name = r.take(2 * r.unpack('B')).decode('utf-16-le')
            r.take(1)
            args.append((name, read_value(r)))
    except ValueError as e:
        return error(str(e)) + done(0xFE, 0x02)
    params = {name[1:]: value for name, value in args[2:]}
    return run(args[0][1], params, True) + b'\x79' + struct.pack('<i', 0) + done(0xFE, 0)


def prelogin():
    opts = [(0, bytes([15, 0, 0, 0, 0, 0])), (1, b'\x02'), (2, b'\x00'), (4, b'\x00')]
    head, data, offset = b'', b'', 5 * len(opts) + 1
    for tag, value in opts:
        head += struct.pack('>BHH', tag, offset + len(data), len(value))
        data += value
    return head + b'\xff' + data


def login():
    ack = token(0xAD, b'\x01' + bytes([0x74, 0, 0, 4]) + b_varchar('tds_server') + bytes([15, 0, 0, 0]))
    env = token(0xE3, b'\x07\x05' + COLLATION + b'\x00')
    return ack + env + done(0xFD, 0)


class Handler(socketserver.BaseRequestHandler):
    def recv(self, n):
        data = b''
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def message(self):
        kind, payload = None, b''
        while True:
            kind, status, length = struct.unpack('>BBH', self.recv(8)[:4])
            payload += self.recv(length - 8)
            if status & 0x01:
                return kind, payload

    def send(self, kind, data):
        size = 4096 - 8
        chunks = [data[i:i + size] for i in range(0, len(data), size)] or [b'']
        for i, chunk in enumerate(chunks):
            last = i == len(chunks) - 1
            self.request.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(chunk) + 8, 0, i + 1, 0) + chunk)

    def handle(self):
        try:
            while True:
                kind, payload = self.message()
                if kind == 0x12:
                    self.send(0x04, prelogin())
                elif kind == 0x10:
                    self.send(0x04, login())
                elif kind == 0x01:
                    r = Reader(payload)
                    r.skip_headers()
                    self.send(0x04, run(r.data[r.pos:].decode('utf-16-le'), {}, False))
                elif kind == 0x03:
                    self.send(0x04, rpc(payload))
                elif kind == 0x06:
                    self.send(0x04, done(0xFD, 0x20))
                else:
                    self.send(0x04, error('request type %d is not supported' % kind) + done(0xFD, 0x02))
        except (EOFError, ConnectionError):
            pass


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == '__main__':
    db = sqlite3.connect(sys.argv[2] if len(sys.argv) > 2 else ':memory:', check_same_thread=False, isolation_level=None)
    with Server(('127.0.0.1', int(sys.argv[1])), Handler) as server:
        print('listening on 127.0.0.1:%s' % sys.argv[1], flush=True)
        server.serve_forever()
