#!/usr/bin/env python3
"""Stand-in for the hybrid inverters: a simulated device on a pseudo-terminal.

It is not the real inverter. It opens a pty in raw mode, links the slave side at LINK (the
Port of Setting.ini) and answers the Modbus RTU frames the program sends, as one or more
inverters: address registration (remove, sync offline query -> join, allocated address -> ACK),
FC3 reads, FC16 writes and FC5 coils. Each inverter is a plain 65536-word register store that
starts with the values below; what is written is what is read back.

    inverter_sim.py LINK [COUNT]

Lines on stdin drive it for tests, each answered with one line on stdout:
    get DEV ADDR N        -> the N words from ADDR of inverter DEV (0-based)
    set DEV ADDR V [V..]  -> stores the words
    mute 1|0              -> stop / resume answering reads and writes (FC3, FC5, FC16)
    quit                  -> removes the link and ends
It also ends when such a pipe on stdin closes.
"""
import datetime, os, pty, select, signal, stat, sys, tty


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def frame(*parts):
    body = bytes(b for p in parts for b in (p if isinstance(p, (bytes, bytearray)) else [p]))
    return body + crc16(body)


START = {
    # device info 1..15
    1: 0, 2: 1, 3: 0x0001, 4: 0xE240, 5: 2024, 6: 5, 7: 17, 8: 101, 9: 102, 10: 12, 14: 0x0009,
    # remote setting 144..158
    144: 1, 145: 17, 146: 0, 147: 21, 148: 0, 149: 0, 150: 2, 151: 50, 152: 460, 153: 560,
    154: 20, 155: 0, 156: 605, 157: 620, 158: 3000,
    # real-time remote setting 160..164, calibration inputs up to 171
    160: 0, 161: 1000, 162: 2000, 163: 10, 164: 105, 168: 7460, 169: 7470, 170: 7480, 171: 7490,
    # monitor table 0xB0..0xDE
    0xB0: 355, 0xB1: 320, 0xB2: 318, 0xB3: 330, 0xB4: 310, 0xB5: 520, 0xB6: 1612, 0xB7: 305,
    0xB8: 480, 0xB9: 1464, 0xBA: 240, 0xBB: 850, 0xBC: 2040, 0xBD: 241, 0xBE: 300, 0xBF: 720,
    0xC0: 512, 0xC1: 60, 0xC2: 3800, 0xC3: 25, 0xC4: 3076, 0xC5: 0, 0xC6: 1250, 0xC7: 12,
    0xC8: 3456, 0xC9: 3, 0xCA: 2100, 0xCB: 8, 0xCC: 4500, 0xCD: 2, 0xCE: 1000, 0xCF: 1, 0xD0: 500,
    0xD1: 1, 0xD2: 2, 0xD9: 0x4437, 0xDA: 0x0021, 0xDC: 80, 0xDD: 600, 0xDE: 600,
    # BMS 0x200..0x24B
    0x200: 60, 0x201: 1, 0x203: 80, 0x204: 512, 0x205: 60, 0x206: 30, 0x207: 25, 0x208: 100,
    0x209: 80, 0x20A: 100, 0x20B: 12,
}
ENERGY_LOW = (0xC6, 0xC8, 0xCA, 0xCC, 0xCE, 0xD0)  # low words of the energy pairs, grow per read
CLOCK = 64


class Inverter:
    def __init__(self, index):
        self.id = bytes([0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x00, index + 1])
        self.address = 0
        self.answered = False
        self.clock_written = False
        self.regs = [0] * 65536
        for a, v in START.items():
            self.regs[a] = v
        for i in range(64):
            self.regs[0x20C + i] = 3300 + i

    def read(self, start, qty):
        if not self.clock_written and start < CLOCK + 6 and start + qty > CLOCK:
            n = datetime.datetime.now()
            self.regs[CLOCK:CLOCK + 6] = [n.second, n.minute, n.hour, n.day, n.month, n.year]
        if start <= 0xC8 < start + qty:
            for a in ENERGY_LOW:
                self.regs[a] = (self.regs[a] + 1) % 10000
        return self.regs[start:start + qty]

    def write(self, start, words):
        self.regs[start:start + len(words)] = words
        if start < CLOCK + 6 and start + len(words) > CLOCK:
            self.clock_written = True


def frame_length(buf):
    """Length of the request at the head of buf, or None while incomplete."""
    if len(buf) < 2:
        return None
    fc = buf[1]
    if fc == 0xFF:
        return 19
    if fc == 0x10:
        return 9 + buf[6] if len(buf) >= 7 else None
    return 8


def answer(devices, req):
    addr, fc = req[0], req[1]
    word = lambda i: req[i] << 8 | req[i + 1]
    out = b""
    if fc == 0xFE:
        for d in devices:
            if addr == 0 or d.address == addr:
                d.address, d.answered = 0, False
    elif fc == 0x00 and word(2) == 5:
        for d in devices:
            if d.address == 0 and not d.answered:
                d.answered = True
                out += frame(0, 0, 8, d.id)
    elif fc == 0xFF:
        for d in devices:
            if d.id == req[7:15]:
                d.address = req[16]
                out += frame(d.address, 0xFF, 0, 1, 0, 6)
    elif fc in (3, 5, 0x10):
        for d in devices:
            if d.address and d.address == addr:
                if fc == 3:
                    words = d.read(word(2), word(4))
                    out += frame(addr, 3, 2 * len(words), b"".join(w.to_bytes(2, "big") for w in words))
                elif fc == 5:
                    out += req
                else:
                    d.write(word(2), [word(7 + 2 * i) for i in range(word(4))])
                    out += frame(req[:6])
    return out


def command(devices, line, state):
    p = line.split()
    if not p:
        return ""
    if p[0] == "get":
        d, a, n = (int(x, 0) for x in p[1:4])
        return " ".join(str(v) for v in devices[d].regs[a:a + n])
    if p[0] == "set":
        devices[int(p[1], 0)].write(int(p[2], 0), [int(x, 0) for x in p[3:]])
        return "ok"
    if p[0] == "quit":
        sys.exit(0)
    if p[0] == "mute":
        state["mute"] = p[1] == "1"
        return "ok"
    return "?"


def main():
    link = sys.argv[1]
    devices = [Inverter(i) for i in range(int(sys.argv[2]) if len(sys.argv) > 2 else 1)]
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = pty.openpty()
    tty.setraw(master)
    tty.setraw(slave)
    if os.path.islink(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    print("inverter_sim: %s -> %s, IDs %s" % (link, os.ttyname(slave), " ".join(d.id.hex().upper() for d in devices)), flush=True)
    buf, state, inputs = b"", {"mute": False}, [master, sys.stdin]
    try:
        while True:
            ready, _, _ = select.select(inputs, [], [])
            if sys.stdin in ready:
                line = sys.stdin.readline()
                if not line and stat.S_ISFIFO(os.fstat(0).st_mode):
                    sys.exit(0)  # the test that drove it has gone
                elif not line:
                    inputs.remove(sys.stdin)
                else:
                    print(command(devices, line, state), flush=True)
            if master in ready:
                buf += os.read(master, 4096)
                while True:
                    n = frame_length(buf)
                    if n is None or len(buf) < n:
                        break
                    req, buf = buf[:n], buf[n:]
                    if crc16(req[:-2]) != req[-2:]:
                        buf = req[1:] + buf  # out of step: drop one byte and look again
                        continue
                    reply = b"" if state["mute"] and req[1] in (3, 5, 0x10) else answer(devices, req)
                    if reply:
                        os.write(master, reply)
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == "__main__":
    main()
