#!/usr/bin/env python3
"""Stand-in for the e-paper evaluation board (not the real device), for machines that have none.

It opens a pseudo-terminal, links it at --port (default /dev/ttyUSB0) and speaks the board's
serial protocol (../shared/BOARD.md) on it: packets [cmd, sub, a1, a2, lenH, lenL] with len data
bytes and a sum byte, answered 55 AA status lenH lenL data. It keeps flash slots (two blocks each)
and SD images in memory, writes what the panel would show as raw bytes to --panel and logs one
line per packet to --log. Mono's SerialPort needs stubs/ptyshim.so (LD_PRELOAD) to open the pty.
"""
import argparse
import os
import pty
import signal
import sys
import time
import tty

OK, OK_DATA = 0x00, 0x01
UNKNOWN, CHECKSUM, SD_MOUNT, SD_OPERATION, FLASH_OPERATION = 0xE0, 0xE1, 0xE6, 0xE7, 0xE8
COLOURS = {0x00: 0, 0x01: 1, 0x02: 2, 0x03: 3, 0x05: 5, 0x06: 6}
BLANK_PANEL_BYTES = 960000
FULL_CHUNK = 8192  # an image comes in full chunks, the last one shorter


class Board:
    def __init__(self, name, sd_card, panel_path):
        self.name = name.encode("ascii")
        self.sd_card = sd_card
        self.panel_path = panel_path
        self.flash = {}
        self.sd = {}
        self.panel = bytearray()
        self.last_header = None

    def handle(self, packet):
        header, data = packet[:4], packet[6:-1]
        cmd, sub, a1, a2 = header
        continued = header == self.last_header
        self.last_header = header if len(data) == FULL_CHUNK else None
        if data and sum(data) & 0xFF != packet[-1]:
            return CHECKSUM, b"", "sum byte wrong"
        if cmd == 0xFF:
            return OK_DATA, self.name, "module name"
        if cmd in (0xC1, 0xC2, 0xC4) and sub & 0x01 and not self.sd_card:
            return SD_MOUNT, b"", "no SD card"
        if cmd == 0xC0 and sub == 0x00:
            if not continued:
                self.panel = bytearray()
            self.panel += data
            if len(data) < FULL_CHUNK:
                self.show(self.panel)
            return OK, b"", "panel %d bytes" % len(self.panel)
        if cmd == 0xC1 and sub == 0x00:
            self.flash[(a1, a2)] = bytearray()
            return OK, b"", "erase flash %d.%d" % (a1, a2)
        if cmd == 0xC1 and sub == 0x01:
            if self.sd.pop(a1, None) is None:
                return SD_OPERATION, b"", "no SD image %d" % a1
            return OK, b"", "delete SD image %d" % a1
        if cmd == 0xC2 and sub == 0x00 and a1 == 0 and a2 == 1:
            return OK, b"", "parameters interval %02d:%02d:%02d source %s" % (
                data[0], data[1], data[2], "SD" if data[3] == 1 else "Flash")
        if cmd == 0xC2 and sub == 0x00:
            block = self.flash.setdefault((a1, a2), bytearray())
            block += data
            return OK, b"", "flash %d.%d %d bytes" % (a1, a2, len(block))
        if cmd == 0xC2 and sub == 0x01:
            if not continued:
                self.sd[a1] = bytearray()
            self.sd[a1] += data
            return OK, b"", "SD image %d %d bytes" % (a1, len(self.sd[a1]))
        if cmd == 0xC4 and sub == 0x00:
            image = self.flash.get((a1, 0), b"") + self.flash.get((a1, 1), b"")
            if not image:
                return FLASH_OPERATION, b"", "flash slot %d empty" % a1
            self.show(image)
            return OK, b"", "show flash slot %d %d bytes" % (a1, len(image))
        if cmd == 0xC4 and sub in (0x01, 0x11):
            if a1 not in self.sd:
                return SD_OPERATION, b"", "no SD image %d" % a1
            if sub == 0x11:
                return OK, b"", "read SD image %d %d bytes, not shown" % (a1, len(self.sd[a1]))
            self.show(self.sd[a1])
            return OK, b"", "show SD image %d %d bytes" % (a1, len(self.sd[a1]))
        if cmd == 0xC5 and sub == 0x00:
            size = len(self.panel) or BLANK_PANEL_BYTES
            if a2 == 0xAA:
                bar = [COLOURS[c] * 0x11 for c in sorted(COLOURS)]
                self.show(bytes(bar[i * len(bar) // size] for i in range(size)))
            elif a2 in COLOURS:
                self.show(bytes([COLOURS[a2] * 0x11]) * size)
            elif a2 != 0x10:
                return UNKNOWN, b"", "colour %02X unknown" % a2
            return OK, b"", "colour %02X" % a2
        return UNKNOWN, b"", "command unknown"

    def show(self, image):
        self.panel = bytearray(image)
        with open(self.panel_path, "wb") as panel:
            panel.write(image)


def packets(read):
    buffer = bytearray()
    while True:
        chunk = read()
        if not chunk:
            return
        buffer += chunk
        while len(buffer) >= 6:
            length = buffer[4] * 256 + buffer[5]
            size = 6 + (length + 1 if length else 0)
            if len(buffer) < size:
                break
            yield bytes(buffer[:size])
            del buffer[:size]


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", default="/dev/ttyUSB0", help="path the pty is linked at")
    parser.add_argument("--name", default="WF00KWR ", help="module name, 8 characters")
    parser.add_argument("--no-sd", action="store_true", help="no SD card: SD packets answer E6")
    parser.add_argument("--panel", default="board_panel.bin", help="file of what the panel shows")
    parser.add_argument("--log", default="board.log", help="one line per packet")
    parser.add_argument("--slow", action="store_true", help="answer a byte at a time, 20 ms apart")
    args = parser.parse_args()

    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.unlink(args.port)
    os.symlink(os.ttyname(slave), args.port)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        with open(args.log, "a", buffering=1) as log:
            board = Board(args.name, not args.no_sd, args.panel)
            for packet in packets(lambda: os.read(master, 65536)):
                status, data, what = board.handle(packet)
                reply = bytes([0x55, 0xAA, status, len(data) >> 8, len(data) & 0xFF]) + data
                if args.slow:
                    for byte in reply:
                        os.write(master, bytes([byte]))
                        time.sleep(0.02)
                else:
                    os.write(master, reply)
                log.write("%s len=%d: %s -> %02X\n" % (packet[:6].hex(" ").upper(), len(packet) - 7 if len(packet) > 6 else 0, what, status))
    finally:
        os.unlink(args.port)


if __name__ == "__main__":
    main()
