# Stand-in for SQL Server: a small TDS server on 127.0.0.1:1433 that loads NorthWind.sql into an
# in-memory SQLite database and answers each SQL batch with the columns and rows it yields there.
import os, socketserver, sqlite3, struct

db = sqlite3.connect(':memory:', check_same_thread=False)
db.executescript(open(os.path.join(os.path.dirname(__file__), '..', 'NorthWind.sql')).read())

def text(s):
	return s.encode('utf-16-le')

def done(count):
	return struct.pack('<BHHQ', 0xFD, 0x10, 0, count)

def answer(kind, body):
	if kind == 0x12:  # PRELOGIN: VERSION, and ENCRYPTION not supported
		return bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF]) + bytes(6) + b'\x02'
	if kind == 0x10:  # LOGIN7: taken as it comes
		ack = b'\x01\x74\x00\x00\x04\x09' + text('sqlserver') + bytes(4)
		return b'\xAD' + struct.pack('<H', len(ack)) + ack + done(0)
	cur = db.execute(body[struct.unpack('<I', body[:4])[0]:].decode('utf-16-le'))
	rows = cur.fetchall()
	reply = b''
	if cur.description:
		reply = b'\x81' + struct.pack('<H', len(cur.description))
		for col in cur.description:
			reply += struct.pack('<IHBHI', 0, 1, 0xE7, 8000, 0x409) + bytes(1) + bytes([len(col[0])]) + text(col[0])
		for row in rows:
			reply += b'\xD1' + b''.join(b'\xFF\xFF' if v is None else struct.pack('<H', len(text(str(v)))) + text(str(v)) for v in row)
	return reply + done(len(rows))

class Handler(socketserver.StreamRequestHandler):
	def handle(self):
		while True:
			body, last = b'', 0
			while not last:
				head = self.rfile.read(8)
				if len(head) < 8:
					return
				kind, last, length = struct.unpack('>BBH', head[:4])
				last &= 1
				body += self.rfile.read(length - 8)
			reply = answer(kind, body)
			for i in range(0, len(reply), 4000):
				part = reply[i:i + 4000]
				self.wfile.write(struct.pack('>BBHHBB', 4, i + 4000 >= len(reply), len(part) + 8, 0, 1, 0) + part)

socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Handler).serve_forever()
