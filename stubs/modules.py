#!/usr/bin/env python3
"""Stand-in for the serial I/O modules on an RS-485 line (see README).

Makes a pseudo-terminal, links its other end as LINK (for instance bin/COM1, which the program opens as
COM1), and answers there as the modules of MODULES (a JSON list; stubs/modules.json by default) would:
each in its own protocol (DCON, Modbus RTU or Modbus ASCII), at its own baud rate, data format and
checksum setting, from its own state. The inputs (DI levels, VW readings, temperatures) are read again
from MODULES whenever the file changes.

    python3 stubs/modules.py LINK [MODULES]
"""
import json
import os
import select
import signal
import sys
import termios
import time
import tty

BAUD_CODES = {termios.B1200: 3, termios.B2400: 4, termios.B4800: 5, termios.B9600: 6,
              termios.B19200: 7, termios.B38400: 8, termios.B57600: 9, termios.B115200: 10}
PROTOCOLS = {"dcon": 0, "rtu": 1, "ascii": 3}


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def lrc(data):
    return (-sum(data)) & 0xFF


def dcon_sum(text):
    return "%02X" % (sum(text.encode("ascii")) & 0xFF)


def line_format(fd):
    """(baud code, format) that the program set on the line; format 0 N81, 1 N82, 2 E81, 3 O81"""
    attrs = termios.tcgetattr(fd)
    cflag, iflag = attrs[2], attrs[0]
    if cflag & termios.PARENB or iflag & termios.INPCK:  # stubs/ptyioctl.c keeps the parity in INPCK, IMAXBEL
        fmt = 3 if cflag & termios.PARODD or iflag & termios.IMAXBEL else 2
    else:
        fmt = 1 if cflag & termios.CSTOPB else 0
    return BAUD_CODES.get(attrs[5], 0), fmt


class Module:
    def __init__(self, spec):
        self.address = spec["address"]
        self.id = spec["id"]
        self.protocol = PROTOCOLS[spec.get("protocol", "dcon")]
        self.support = spec.get("support", 1)
        self.baud = spec.get("baud", 6)
        self.format = spec.get("format", 0)
        self.checksum = bool(spec.get("checksum", False))
        self.firmware = spec.get("firmware", "A1.00")
        self.type_code = spec.get("type", 0x40)
        self.data_format = 0
        self.delay = 0
        self.do = self.power_on = self.safe = 0
        self.di = self.hi_latch = self.lo_latch = 0
        self.counters = [0] * 16
        self.wdt_enabled, self.wdt_timeout, self.wdt_status = False, 0, 0
        self.last_host_ok = time.time()
        self.freq_index = self.trigger = 0
        self.vw, self.temps = {}, []
        self.pending = None  # a change of settings that takes effect after the answer
        self.inputs(spec)

    def inputs(self, spec):
        """DI levels (a rising edge sets the high latch and counts, a falling edge sets the low latch),
        VW readings and temperatures"""
        di = sum(1 << i for i, level in enumerate(spec.get("di", [])) if level)
        rising, falling = di & ~self.di, self.di & ~di
        self.hi_latch |= rising
        self.lo_latch |= falling
        for ch in range(16):
            if rising >> ch & 1:
                self.counters[ch] += 1
        self.di = di
        self.vw = spec.get("vw", {})
        self.temps = spec.get("temps", [])

    def watchdog(self):
        if self.wdt_enabled and self.wdt_timeout and time.time() - self.last_host_ok > self.wdt_timeout / 10.0:
            if not self.wdt_status & 4:
                self.do = self.safe
            self.wdt_status |= 4

    def host_ok(self):
        self.last_host_ok = time.time()

    # ---- DCON: the command without its leading character, address and checksum
    def dcon(self, lead, body):
        aa = "%02X" % self.address
        if lead == "$":
            if body == "M":
                return "!" + aa + self.id
            if body == "F":
                return "!" + aa + self.firmware
            if body == "2":
                ff = self.data_format | (0x40 if self.checksum else 0)
                return "!%s%02X%02X%02X" % (aa, self.type_code, self.baud, ff)
            if body == "P":
                return "!%s%d%d" % (aa, self.support, self.protocol)
            if len(body) == 2 and body[0] == "P" and body[1] in "013":
                self.pending = ("protocol", int(body[1]))
                return "!" + aa
            if body == "6":
                return "!%04X%04X00" % (self.do, self.di)
            if body in ("L1", "L0"):
                return "!%04X00" % (self.hi_latch if body == "L1" else self.lo_latch)
            if body == "C":
                self.hi_latch = self.lo_latch = 0
                return "!" + aa
            if len(body) == 2 and body[0] == "C":
                self.counters[int(body[1], 16)] = 0
                return "!" + aa
        elif lead == "%" and len(body) == 8:
            nn, tt, cc, ff = (int(body[i:i + 2], 16) for i in range(0, 8, 2))
            if cc not in range(3, 11):
                return None
            self.pending = ("config", nn, tt, cc, ff)
            return "!%02X" % nn
        elif lead == "~":
            if body == "F":
                return "!%s%d" % (aa, self.format)
            if len(body) == 2 and body[0] == "F" and body[1] in "0123":
                self.pending = ("format", int(body[1]))
                return "!" + aa
            if body == "RD":
                return "!%s%02X" % (aa, self.delay)
            if len(body) == 4 and body[:2] == "RD":
                self.delay = int(body[2:], 16)
                return "!" + aa
            if body in ("4P", "4S"):
                return "!%s%04X" % (aa, self.power_on if body == "4P" else self.safe)
            if body in ("5P", "5S"):
                if body == "5P":
                    self.power_on = self.do
                else:
                    self.safe = self.do
                return "!" + aa
            if body == "0":
                return "!%s%02X" % (aa, self.wdt_status)
            if body == "1":
                self.wdt_status = 0
                self.host_ok()
                return "!" + aa
            if body == "2":
                return "!%s%d%02X" % (aa, self.wdt_enabled, self.wdt_timeout)
            if len(body) == 4 and body[0] == "3" and body[1] in "01":
                self.wdt_enabled, self.wdt_timeout = body[1] == "1", int(body[2:], 16)
                self.host_ok()
                return "!" + aa
            if body == "VF":
                return "!%s%d" % (aa, self.freq_index)
            if len(body) == 3 and body[:2] == "VF" and body[2] in "01234":
                self.freq_index = int(body[2])
                return "!" + aa
            if body == "VT":
                return "!%s%X" % (aa, self.trigger)
            if len(body) == 3 and body[:2] == "VT":
                self.trigger = int(body[2], 16)
                return "!" + aa
        elif lead == "#":
            if body == "" and self.temps:
                return ">" + "".join("%+07.2f" % t for t in self.temps)
            if len(body) == 4 and body[0] == "1" and body[2] == "0" and body[3] in "01":
                bit = 1 << int(body[1], 16)
                self.do = self.do | bit if body[3] == "1" else self.do & ~bit
                return ">"
            if len(body) == 1:
                return "!%s%05d" % (aa, self.counters[int(body, 16)])
            if len(body) == 4 and body[0] == "B" and body[3] in "FRTO":
                reading = self.vw.get(body[1], {}).get(body[2], {})
                key = {"F": "freq", "R": "rtd", "T": "thermistor", "O": "resistance"}[body[3]]
                return ">%+09.3f" % reading.get(key, 0.0)
        return "?" + aa

    def apply_pending(self):
        pending, self.pending = self.pending, None
        if not pending:
            return
        if pending[0] == "config":
            _, self.address, self.type_code, self.baud, ff = pending
            self.checksum = bool(ff & 0x40)
            self.data_format = ff & ~0x40
        elif pending[0] == "format":
            self.format = pending[1]
        elif pending[0] == "protocol":
            self.protocol = pending[1]

    # ---- Modbus: the PDU (function code and data)
    def modbus(self, pdu):
        f = pdu[0]
        if f == 0x46 and pdu[1:2] == b"\x00":
            return bytes([0x46, 0x00]) + bytes.fromhex(self.id)
        if f in (0x01, 0x02) and len(pdu) == 5:
            start, count = int.from_bytes(pdu[1:3], "big"), int.from_bytes(pdu[3:5], "big")
            bits = ((self.do if f == 0x01 else self.di) >> start) & ((1 << count) - 1)
            data = bits.to_bytes((count + 7) // 8, "little")
            return bytes([f, len(data)]) + data
        if f == 0x05 and len(pdu) == 5:
            bit = 1 << int.from_bytes(pdu[1:3], "big")
            self.do = self.do | bit if pdu[3:5] == b"\xff\x00" else self.do & ~bit
            return pdu
        return bytes([f | 0x80, 0x01])

    def answer(self, frame):
        """The module's answer to a frame, or None"""
        if self.protocol == 0:
            if not frame.endswith(b"\r"):
                return None
            text = frame[:-1].decode("ascii", "replace")
            if self.checksum:
                if len(text) < 3 or dcon_sum(text[:-2]) != text[-2:].upper():
                    return None
                text = text[:-2]
            if text == "~**":
                self.host_ok()
                return None
            if len(text) < 3 or text[0] not in "$#%@~":
                return None
            try:
                if int(text[1:3], 16) != self.address:
                    return None
                reply = self.dcon(text[0], text[3:])
            except (ValueError, IndexError):
                reply = "?%02X" % self.address
            if reply is None:
                return None
            if self.checksum:
                reply += dcon_sum(reply)
            return (reply + "\r").encode("ascii")
        if self.protocol == 1:
            if len(frame) < 4 or frame[0] != self.address or crc16(frame[:-2]) != frame[-2:]:
                return None
            reply = bytes([self.address]) + self.modbus(frame[1:-2])
            return reply + crc16(reply)
        if not (frame.startswith(b":") and frame.endswith(b"\r\n")):
            return None
        data = bytes.fromhex(frame[1:-2].decode("ascii"))
        if len(data) < 3 or data[0] != self.address or lrc(data[:-1]) != data[-1]:
            return None
        reply = bytes([self.address]) + self.modbus(data[1:-1])
        return b":" + (reply.hex().upper() + "%02X" % lrc(reply)).encode("ascii") + b"\r\n"


def frames(module, buf):
    """(end, frame) for each frame of what arrived, in order, as the module takes it: a DCON module each command
    up to its CR on its own, a Modbus module all of it (RTU: one frame per silence; ASCII: ":" to CR LF)"""
    if module.protocol:
        return [(len(buf), buf)]
    ends = [i + 1 for i, b in enumerate(buf) if b == 13]
    return [(end, buf[start:end]) for start, end in zip([0] + ends, ends)]


def load(path):
    with open(path) as f:
        return json.load(f)


def main():
    link = sys.argv[1]
    path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "modules.json")
    modules = [Module(spec) for spec in load(path)]
    stamp = os.stat(path).st_mtime
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("modules on " + link, flush=True)
    buf = b""
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.005 if buf else 0.05)
            if ready:
                buf += os.read(master, 1024)
                continue
            for m in modules:
                m.watchdog()
            if os.stat(path).st_mtime != stamp:
                stamp = os.stat(path).st_mtime
                for m, spec in zip(modules, load(path)):
                    m.inputs(spec)
            if not buf:
                continue
            baud, fmt = line_format(master)
            heard = sorted((end, i, frame) for i, m in enumerate(modules) if m.baud == baud and m.format == fmt
                           for end, frame in frames(m, buf))
            answered = set()
            for end, i, frame in heard:
                if end not in answered:
                    reply = modules[i].answer(frame)
                    if reply:
                        os.write(master, reply)
                        modules[i].apply_pending()
                        answered.add(end)
            buf = b""
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == "__main__":
    main()
