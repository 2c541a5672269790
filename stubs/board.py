#!/usr/bin/env python3
"""Stand-in for the linear-motor board with an encoder (not part of the program).

Opens a pseudo-terminal, links its slave at the path given as the argument (default
/dev/ttyUSB0) and answers the program's messages there as the board does, printing one line
per message: its bytes in hex and what they mean.

  10                 STOP
  5, n, n bytes      a frame of records:
    1 Move Time (direction 1, time 4)   2 Pause (time 4)   3 Velocity (2)   4 Run (direction 1)
    5 Stop and report                   6 Destination (direction 1, position 3)
    7 Repeat (1)   8 End Repeat   9 Braking Distance (2)   11 Home (direction 1)

Replies: after record 5, the byte 5 and the counts moved since the last record 4 as a 4-byte
little-endian int (a velocity unit is 14 um/s, a count 2.6 um); after a frame with neither
record 4 nor 5 in it (a program, or Home), the byte 7.
"""
import os
import pty
import signal
import sys
import time
import tty

UM_PER_VELOCITY_UNIT = 14.0
UM_PER_COUNT = 2.6

# record code: (name, sizes of its fields in bytes)
RECORDS = {
    1: ('Move Time', (1, 4)), 2: ('Pause', (4,)), 3: ('Velocity', (2,)), 4: ('Run', (1,)),
    5: ('Stop and report', ()), 6: ('Destination', (1, 3)), 7: ('Repeat', (1,)),
    8: ('End Repeat', ()), 9: ('Braking Distance', (2,)), 11: ('Home', (1,)),
}
DIRECTED = (1, 4, 6, 11)


class Board:
    def __init__(self, fd):
        self.fd = fd
        self.velocity = 0
        self.started = None

    def read(self, n):
        data = b''
        while len(data) < n:
            chunk = os.read(self.fd, n - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def frame(self, payload):
        """Returns what the records mean, and the reply they call for."""
        meanings, reply, moving, i = [], b'', False, 0
        while i < len(payload):
            code = payload[i]
            if code not in RECORDS:
                meanings.append('unknown record %d, rest of frame skipped' % code)
                break
            name, sizes = RECORDS[code]
            if i + 1 + sum(sizes) > len(payload):
                meanings.append('%s cut short' % name)
                break
            fields, i = [], i + 1
            for size in sizes:
                fields.append(int.from_bytes(payload[i:i + size], 'little'))
                i += size
            if code in DIRECTED:
                fields[0] = '+' if fields[0] else '-'
            if code == 3:
                self.velocity = fields[0]
            elif code == 4:
                self.started, moving = time.monotonic(), True
            elif code == 5:
                elapsed = time.monotonic() - self.started if self.started is not None else 0.0
                counts = int(elapsed * self.velocity * UM_PER_VELOCITY_UNIT / UM_PER_COUNT)
                self.started, moving = None, True
                reply += bytes([5]) + counts.to_bytes(4, 'little', signed=True)
                fields.append('%d counts' % counts)
            meanings.append('%s(%s)' % (name, ', '.join(str(f) for f in fields)))
        if not moving:
            reply += bytes([7])
        return ' '.join(meanings), reply

    def serve(self):
        while True:
            first = self.read(1)
            reply = b''
            if first[0] == 10:
                message, meaning = first, 'STOP'
            elif first[0] == 5:
                length = self.read(1)
                payload = self.read(length[0])
                message = first + length + payload
                meaning, reply = self.frame(payload)
            else:
                message, meaning = first, 'unknown message'
            print('%s  %s' % (message.hex(' '), meaning), flush=True)
            if reply:
                os.write(self.fd, reply)


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else '/dev/ttyUSB0'
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = pty.openpty()
    tty.setraw(master)
    tty.setraw(slave)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    print('board on %s (%s)' % (link, os.ttyname(slave)), flush=True)
    try:
        Board(master).serve()
    except (KeyboardInterrupt, EOFError):
        pass
    finally:
        os.remove(link)


if __name__ == '__main__':
    main()
