# Stand-in for SQL Server: speaks enough TDS for System.Data.SqlClient and runs the procedures of
# Database/LMS.sql on SQLite. sqlserver.py PORT [COMMAND...]: serves while COMMAND runs with LMS_DB set.
import datetime, os, re, socketserver, sqlite3, struct, subprocess, sys, threading

db = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
db.create_function('GETDATE', 0, lambda: datetime.datetime.now().isoformat(' ', 'seconds'))
db.create_function('DATEADD', 2, lambda n, d: str(datetime.datetime.fromisoformat(d) + datetime.timedelta(n)))
procs, lock, COLL = {}, threading.Lock(), b'\0\0\0\0\x34'
sql = re.sub(r'IDENTITY\(1,1\)|\(max\)|(?<=DATEADD\()day,', '', open(sys.path[0] + '/../Database/LMS.sql').read())
for batch in re.split(r'^GO$', sql, flags=re.M):
    m = re.match(r'\s*CREATE PROC (\w+).*?\bAS\b(.*)', batch, re.S)
    if m: procs[m[1]] = m[2].split(';')
    else: db.executescript(batch)

def done(count, status=0x10):
    return struct.pack('<BHHq', 0xFD, status, 0, count)

def result(cur):  # a column's type is that of its first non-NULL value
    rows, names = cur.fetchall(), [d[0] for d in cur.description]
    kinds = [next((type(r[i]) for r in rows if r[i] is not None), str) for i in range(len(names))]
    out = struct.pack('<BH', 0x81, len(names))
    for k, n in zip(kinds, names):
        out += b'\0\0\0\0\1\0' + {int: b'\x26\x04', bytes: b'\xa5\xff\xff'}.get(k, b'\xe7\xff\xff' + COLL) + bytes([len(n)]) + n.encode('utf-16le')
    for r in rows:
        out += b'\xd1'
        for k, v in zip(kinds, r):
            if k is int: out += b'\0' if v is None else struct.pack('<Bi', 4, v)
            elif v is None: out += b'\xff' * 8
            else:
                v = v if k is bytes else str(v).encode('utf-16le')
                out += struct.pack('<Q', len(v)) + (struct.pack('<I', len(v)) + v if v else b'') + b'\0' * 4
    return out

def rpc(d):
    p = int.from_bytes(d[:4], 'little')
    def take(n):  # the next n bytes
        nonlocal p
        p += n
        return d[p - n:p]
    name, args = take(2 * take(2)[0]).decode('utf-16le'), {}
    take(2)
    while p < len(d):
        key, t = take(2 * take(1)[0]).decode('utf-16le')[1:], take(2)[1]
        if t == 0x26:
            v = take(take(2)[1])
            v = int.from_bytes(v, 'little', signed=True) if v else None
        else:
            m, v = take(2), b''
            if t == 0xE7: take(5)
            if m != b'\xff\xff':
                n = take(2)
                v = None if n == b'\xff\xff' else take(int.from_bytes(n, 'little'))
            elif take(8) == b'\xff' * 8: v = None
            else:
                while n := int.from_bytes(take(4), 'little'): v += take(n)
            if t == 0xE7 and v is not None: v = v.decode('utf-16le')
        args[key] = v
    out = b''
    with lock:
        for s in procs[name]:
            cur = db.execute(s, args)
            out += (result(cur) if cur.description else b'') + done(cur.rowcount)
    return out

class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        while True:
            d, h = b'', b'\0\0'
            while not h[1] & 1:
                h = self.rfile.read(8)
                if len(h) < 8: return
                d += self.rfile.read(struct.unpack('>H', h[2:4])[0] - 8)
            if h[0] == 18: r = b'\xff'  # PRELOGIN: no options, no encryption
            elif h[0] == 16: r = b'\xad\x0a\0\x01\x74\0\0\x04' + b'\0' * 5 + b'\xe3\x08\0\x07\x05' + COLL + b'\0' + done(0, 0)
            else:
                try: r = rpc(d)
                except Exception as e:
                    m = str(e).encode('utf-16le')
                    r = struct.pack('<BHiBBH', 0xAA, 14 + len(m), 50000, 1, 16, len(m) // 2) + m + b'\0' * 6
                r += done(-1, 0)
            for i in range(0, len(r), 4088):
                c = r[i:i + 4088]
                self.wfile.write(struct.pack('>BBHHBB', 4, i + 4088 >= len(r), len(c) + 8, 0, 1, 0) + c)

class Server(socketserver.ThreadingTCPServer):
    daemon_threads = allow_reuse_address = True

server = Server(('127.0.0.1', int(sys.argv[1])), Handler)
if not sys.argv[2:]: server.serve_forever()
threading.Thread(target=server.serve_forever, daemon=True).start()
os.environ['LMS_DB'] = 'Data Source=127.0.0.1,' + sys.argv[1]
sys.exit(subprocess.call(sys.argv[2:]))
