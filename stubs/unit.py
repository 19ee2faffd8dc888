#!/usr/bin/python3
"""Stand-in for one AMP1-8-M audio unit, the network device that the AMP1-8-M Manager finds
and programs. The real units are not on this machine, so tests run one of these per unit,
each in its own network namespace (see stubs/lab, which starts them).

What it speaks (read from src/UnitDiscovery.cs, src/UnitCommands.cs and their callers):
- UDP 30303: answers "Discovery: Who is out there?" to the sender's address, port 30303, with
  the lines name, MAC, unit type, mask separated by CR LF.
- TCP 9760: requests are u16 command, u16 length, u32 checksum (all little-endian), then the
  body (a u32 start address first for flash commands). The checksum is the two's complement of
  the sum of every byte except bytes 4..7; replies use the same rule. A reply is a bare ACK
  (0x06), a NAK (0x15), or an 8-byte header echoing the command followed by the payload, sent
  in one write.
- State: versions, running or bootloader mode, name, IP settings that take effect at the next
  restart, the settings image and flash contents per region (unwritten bytes read 0xFF).

Python 3 standard library only. Run it as root inside a network namespace.
"""
import argparse
import datetime
import ipaddress
import os
import re
import socket
import struct
import subprocess
import sys
import threading
import time

ACK, NAK = b"\x06", b"\x15"
DISCOVERY_REQUEST = b"Discovery: Who is out there?"
UDP_PORT, TCP_PORT = 30303, 9760
AMP1_8_M_TYPE_CODE = 3                      # TCP_GET_UNIT_TYPE answer (Constants.AMP1_8_M_UNIT_TYPE_INT)
MIN_NEW_BL = 0x0303                         # bootloader version an installer leaves behind (3.03)

PIC_BASE, PIC_END = 0x9D000000, 0x9D0E0000  # PIC program flash the stand-in keeps
PIC_APP = 0x9D020000                        # application / installer image base
JUMP_SLOT, JUMP_LEN = 0x9D011000, 16        # bootloader-installer jump instruction
# command -> (region, base address, size); writes 1/3/254 pair with reads 2/4/253.
REGIONS = {1: ("main", 0, 1 << 20), 2: ("main", 0, 1 << 20),
           3: ("graphics", 0, 2 << 20), 4: ("graphics", 0, 2 << 20),
           254: ("pic", PIC_BASE, PIC_END - PIC_BASE), 253: ("pic", PIC_BASE, PIC_END - PIC_BASE)}
NAMES = {1: "WRITE_MAIN_FPGA", 2: "READ_MAIN_FPGA", 3: "WRITE_GRAPHICS_FPGA", 4: "READ_GRAPHICS_FPGA",
         8: "WRITE_USER_PARAMETERS", 9: "READ_USER_PARAMETERS", 10: "RESET", 11: "PING",
         12: "GET_VERSION_INFO", 13: "SET_IP", 14: "SET_NAME", 15: "GET_IP", 16: "GET_UNIT_NAME",
         23: "DISCONNECT", 30: "SET_MANAGER_VERSION", 32: "PIC_IS_IN_BL_MODE",
         47: "SET_FOR_BOOTLOADER", 49: "GET_BOOTLOAD_VERSION", 50: "GET_UNIT_TYPE",
         240: "RUN_APPLICATION", 253: "READ_PIC_FLASH", 254: "PROGRAM_PIC"}


LOG_LOCK = threading.Lock()


def log(msg):
    with LOG_LOCK:
        sys.stdout.write("%s %s\n" % (datetime.datetime.now().strftime("%H:%M:%S.%f")[:-3], msg))
        sys.stdout.flush()


def checksum(packet):
    """Two's complement of the byte sum, bytes 4..7 (the checksum field) left out."""
    return (-(sum(packet) - sum(packet[4:8]))) & 0xFFFFFFFF


def framed(cmd, payload):
    packet = bytearray(struct.pack("<HHI", cmd, len(payload), 0)) + payload
    struct.pack_into("<I", packet, 4, checksum(packet))
    return bytes(packet)


def lso_first(dotted):
    """Address bytes least significant octet first, as cIpInfo.BytesLsoFirst builds them."""
    return socket.inet_aton(dotted)[::-1]


def from_lso_first(raw):
    return socket.inet_ntoa(bytes(raw)[::-1])


def version(text):
    """'05.30' (hex bytes, as the program shows versions) or a number such as 0x0530 or 5."""
    if "." in text:
        major, minor = text.split(".", 1)
        return (int(major, 16) << 8) | int(minor, 16)
    return int(text, 0) if not text.startswith("0") or text[1:2] in ("x", "X", "") else int(text, 10)


def image_version(image, default):
    """Version in the file name tag (..._Vxx.yy.woh) that begins each image stubs/ftpfiles.py
    makes; default for flash that holds no such tag."""
    found = re.match(rb"[!-~]*_V([0-9a-fA-F]{2}\.[0-9a-fA-F]{2})\.woh", bytes(image[:32]))
    return version(found.group(1).decode()) if found else default


def mac_bytes(text):
    raw = bytes(int(part, 16) for part in text.replace(":", "-").split("-"))
    if len(raw) != 6:
        raise argparse.ArgumentTypeError("MAC must have six bytes, e.g. 00-04-A3-12-34-56")
    return raw


def sdi_defaults():
    """tsSdiInputRelatedData (196 bytes) as cUserSettings.GetDefaultSdiData makes it."""
    screen = bytearray(164)                 # tsMainScreenData
    screen[0] = 0xFF                        # PhaseLedsDisplayed
    screen[1:5] = b"\x99" * 4               # SpeakerIconAssigns
    for pair in range(8):                   # PairName: "Pair" / "<n>", 8 bytes per line
        screen[5 + pair * 16:9 + pair * 16] = b"Pair"
        number = str(pair + 1).encode()
        screen[13 + pair * 16:13 + pair * 16 + len(number)] = number
    return bytes(screen) + bytes(16) + bytes(16)    # TrimLevel all 0 dB, Reserved


def default_settings(nvram_version, name, ip, mask):
    """A fresh unit's tsUserSettings image: tsNvRam (768 bytes) then 7 blank presets of 512
    bytes; the NvRam part alone when the unit has the old layout (NvRam version 5). Values are
    the defaults named in Constants.cs and cUserSettings.cs, all within range."""
    nv = bytearray(768)
    struct.pack_into("<H", nv, 0, nvram_version)
    nv[8:8 + len(name)] = name
    nv[40:44], nv[44:48] = lso_first(ip), lso_first(mask)
    # tsMeterInfo: scale AES, bar and float ballistic IEC type 1, top/bottom mid limits -10/-20,
    # reference -18, colour indices red/yellow/green (LevelMeters RED/YELLOW/GREEN_INDX).
    nv[64:73] = struct.pack("<BBBbbbBBB", 0, 1, 1, -10, -20, -18, 23, 19, 13)
    # tsUserOptions: mute with headphones, fixed analog output, speaker trim off, brightness
    # 0x15 both, screen saver 480 min, PA detect on, non-audio detect on, delay 0x54, trim
    # control off, balance volume control, pair select none, treble/bass 0, low cut off.
    nv[92:110] = struct.pack("<13BbbB2x", 1, 0, 0, 0x15, 0x15, 0xE0, 0x01, 1, 1, 0x54, 0, 0, 0,
                             0, 0, 0)
    nv[120:512] = sdi_defaults() * 2
    if nvram_version < 0x0100:
        return nv
    preset = bytearray(512)
    preset[0] = 0xFF                        # PRESET_BLANK
    preset[28:420] = sdi_defaults() * 2
    return bytes(nv) + bytes(preset) * 7


def run(*args):
    done = subprocess.run(["ip", *args], capture_output=True, text=True)
    if done.returncode:
        log("ip %s failed: %s" % (" ".join(args), done.stderr.strip()))
    return done.returncode == 0


class Unit:
    def __init__(self, a):
        self.a = a
        self.lock = threading.RLock()
        self.away = threading.Event()       # set while the unit restarts
        self.listening = threading.Event()  # TCP port open
        self.clients = set()
        self.server = None                  # listening socket
        self.name = a.name.encode("ascii", "replace")[:16]
        self.ip, self.mask = a.ip, a.mask   # address in use
        self.cfg = (a.ip, a.mask, 0)        # stored IP settings; used from the next restart
        self.has_app = not a.no_app
        self.bootloader = a.no_app          # a unit without application sits in its bootloader
        self.bl_requested = False           # SET_FOR_BOOTLOADER seen, acts at the next reset
        self.bl_version = a.bl_version
        self.app_version, self.main_version, self.graphics_version = a.app_version, a.main_fpga_version, a.graphics_version
        self.flash = {"main": bytearray(b"\xff" * (1 << 20)),
                      "graphics": bytearray(b"\xff" * (2 << 20)),
                      "pic": bytearray(b"\xff" * (PIC_END - PIC_BASE))}
        self.new_image = None               # (lo, hi) of PIC image writes since the last start
        self.settings = default_settings(a.nvram_version, self.name, a.ip, a.mask)

    # ---- state changes --------------------------------------------------------------------
    def start_firmware(self, want_bootloader):
        """What the unit runs after a restart: an installer image (jump slot written, or the
        installer marker in the newly written image) installs its bootloader (at least 3.03 when its
        image has no version tag) and leaves the unit in bootloader mode without application; a
        newly written image otherwise becomes the application. Each part then reports the version
        of the image in its flash."""
        pic = self.flash["pic"]
        jump = JUMP_SLOT - PIC_BASE
        image = pic[self.new_image[0]:self.new_image[1]] if self.new_image else b""
        app = pic[PIC_APP - PIC_BASE:PIC_APP - PIC_BASE + 32]
        if pic[jump:jump + JUMP_LEN] != b"\xff" * JUMP_LEN or self.a.installer_marker in image:
            self.bl_version = image_version(app, max(self.bl_version, MIN_NEW_BL))
            pic[jump:jump + JUMP_LEN] = b"\xff" * JUMP_LEN
            self.has_app = False
            log("bootloader installer ran: bootloader now %04X, no application" % self.bl_version)
        elif self.new_image:
            self.has_app = True
            self.app_version = image_version(app, self.a.app_version)
            log("new application image in PIC flash")
        self.new_image = None
        self.main_version = image_version(self.flash["main"], self.a.main_fpga_version)
        self.graphics_version = image_version(self.flash["graphics"], self.a.graphics_version)
        self.bootloader = want_bootloader or not self.has_app
        log("mode: %s" % ("bootloader" if self.bootloader else "running"))

    def restart(self, run_application):
        """Drops every connection and refuses new ones at once, comes back after --reset-delay."""
        with self.lock:
            self.away.set()
            for conn in list(self.clients) + [self.server]:
                try:
                    conn.shutdown(socket.SHUT_RDWR)
                except OSError:
                    pass
        log("restarting (away %.1f s)" % self.a.reset_delay)
        threading.Thread(target=self.come_back, args=(run_application,), daemon=True).start()

    def come_back(self, run_application):
        time.sleep(self.a.reset_delay)
        with self.lock:
            self.start_firmware(self.bl_requested and not run_application)
            self.bl_requested = False
            self.apply_ip()
            self.a.nak.extend(self.a.nak_after_restart)
        self.away.clear()
        log("back")

    def apply_ip(self):
        ip, mask, _ = self.cfg
        if ip == "0.0.0.0":
            log("IP settings ask for DHCP; there is no DHCP here, keeping %s" % self.ip)
            return
        if (ip, mask) == (self.ip, self.mask):
            return
        try:
            prefix = ipaddress.IPv4Network("0.0.0.0/" + mask).prefixlen
        except ValueError:
            log("stored mask %s is not a netmask; keeping %s" % (mask, self.ip))
            return
        if not self.a.iface:
            log("no --iface: cannot move from %s to %s" % (self.ip, ip))
            return
        old_prefix = ipaddress.IPv4Network("0.0.0.0/" + self.mask).prefixlen
        run("addr", "del", "%s/%d" % (self.ip, old_prefix), "dev", self.a.iface)
        if run("addr", "add", "%s/%d" % (ip, prefix), "brd", "+", "dev", self.a.iface):
            self.ip, self.mask = ip, mask
            log("address now %s/%d on %s" % (ip, prefix, self.a.iface))
        else:
            run("addr", "add", "%s/%d" % (self.ip, old_prefix), "brd", "+", "dev", self.a.iface)

    # ---- commands ---------------------------------------------------------------------------
    def version_info(self):
        """tsTcpVersionInfo, 38 bytes, versions LSB first, name padded with spaces."""
        a = self.a
        return struct.pack("<5H3B16s6s3x", self.app_version if self.has_app else 0,
                           a.nvram_version, self.main_version, self.graphics_version,
                           self.bl_version, a.hw_version, 1, 0, self.name.ljust(16), a.mac)

    def flash_access(self, cmd, body):
        region, base, size = REGIONS[cmd]
        if region == "pic" and not self.bootloader:
            log("  PIC flash access refused: unit is not in bootloader mode")
            return NAK
        if cmd in (2, 4, 253):
            if len(body) != 6:
                return NAK
            address, count = struct.unpack("<IH", body)
        elif len(body) < 4:
            return NAK
        else:
            address, count = struct.unpack_from("<I", body)[0], len(body) - 4
        offset = address - base
        if offset < 0 or offset + count > size or count == 0:
            log("  address %08X + %d outside the %s flash" % (address, count, region))
            return NAK
        memory = self.flash[region]
        if cmd in (2, 4, 253):
            data = bytearray(memory[offset:offset + count])
            if self.a.corrupt_reads:
                data[0] ^= 0xFF
            return framed(cmd, data)
        memory[offset:offset + count] = body[4:]
        if region == "pic" and address >= PIC_APP:
            lo, hi = self.new_image or (offset, offset + count)
            self.new_image = (min(lo, offset), max(hi, offset + count))
        return ACK

    def handle(self, cmd, body):
        """Returns (reply or None, action to run after the reply is sent or None)."""
        if cmd in self.a.nak:
            return NAK, None
        if cmd in REGIONS:
            return self.flash_access(cmd, body), None
        if cmd == 11:                                   # ping
            return ACK, None
        if cmd == 12:
            return framed(cmd, self.version_info()), None
        if cmd == 32:
            return framed(cmd, b"\xff" if self.bootloader else b"\x00"), None
        if cmd == 49:                                   # minor, major; 1.02 and older do not answer
            if self.bl_version <= 0x0102:
                return NAK, None
            return framed(cmd, struct.pack("<H", self.bl_version)), None
        if cmd == 50:
            return framed(cmd, bytes([AMP1_8_M_TYPE_CODE])), None
        if cmd == 16:
            return framed(cmd, self.name.ljust(16)), None
        if cmd == 14 and len(body) == 16:
            self.name = body.split(b"\0")[0].strip(b" ")
            self.settings = self.settings[:8] + body + self.settings[24:]
            log("  name now %r" % self.name.decode("ascii", "replace"))
            return ACK, None
        if cmd == 15:
            ip, mask, flags = self.cfg
            return framed(cmd, lso_first(ip) + lso_first(mask) + bytes([flags])), None
        if cmd == 13 and len(body) == 9:
            self.cfg = (from_lso_first(body[0:4]), from_lso_first(body[4:8]), body[8])
            log("  stored IP settings %s mask %s flags %d (used after the next reset)" % self.cfg)
            return ACK, None
        if cmd == 30 and len(body) == 8:
            log("  manager version %02x.%02x" % (body[1], body[0]))
            return ACK, None
        if cmd == 47:
            self.bl_requested = True
            return ACK, None
        if cmd == 23:
            if self.bootloader:                         # leaving: run the application if any
                self.start_firmware(False)
            return ACK, None
        if cmd == 8:
            if len(body) != len(self.settings):
                log("  settings of %d bytes refused, expected %d" % (len(body), len(self.settings)))
                return NAK, None
            self.settings = bytes(body)
            return ACK, None
        if cmd == 9:
            return framed(cmd, self.settings), None
        if cmd == 10:
            return None, lambda: self.restart(False)
        if cmd == 240:
            return ACK, lambda: self.restart(True)
        return NAK, None

    # ---- network ----------------------------------------------------------------------------
    def discovery(self, sock):
        while True:
            data, (host, _) = sock.recvfrom(2048)
            if not data.startswith(DISCOVERY_REQUEST) or self.away.is_set():
                continue
            with self.lock:
                lines = [self.name, self.a.mac_text.encode(), self.a.type.encode(), self.mask.encode()]
            sock.sendto(b"\r\n".join(lines), (host, UDP_PORT))
            log("discovery from %s answered" % host)

    def listen(self):
        while True:
            while self.away.is_set():
                time.sleep(0.05)
            with socket.socket() as server:
                server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
                server.bind(("0.0.0.0", TCP_PORT))
                server.listen(8)
                server.settimeout(0.1)
                self.server = server            # restart() shuts it: connections are refused
                self.listening.set()
                while not self.away.is_set():
                    try:
                        conn, peer = server.accept()
                    except socket.timeout:
                        continue
                    except OSError:
                        break
                    conn.settimeout(None)
                    threading.Thread(target=self.serve, args=(conn, peer), daemon=True).start()

    @staticmethod
    def receive(conn, count):
        data = b""
        while len(data) < count:
            chunk = conn.recv(count - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def serve(self, conn, peer):
        with self.lock:
            self.clients.add(conn)
        log("connection from %s:%d" % peer)
        try:
            while True:
                header = self.receive(conn, 8)
                body = header and self.receive(conn, struct.unpack_from("<H", header, 2)[0])
                if body is None or self.away.is_set():
                    break
                cmd, _, sent = struct.unpack("<HHI", header)
                if self.a.mute:
                    log("%s (%d bytes) ignored: --mute" % (NAMES.get(cmd, cmd), len(body)))
                    continue
                if sent != checksum(header + body):
                    log("%s: bad checksum, NAK" % NAMES.get(cmd, cmd))
                    conn.sendall(NAK)
                    continue
                with self.lock:
                    reply, after = self.handle(cmd, body)
                where = " @%08X" % struct.unpack_from("<I", body)[0] if cmd in REGIONS and len(body) >= 4 else ""
                log("%s%s len %d -> %s" % (NAMES.get(cmd, cmd), where, len(body),
                                            "none" if reply is None else
                                            {ACK: "ACK", NAK: "NAK"}.get(reply, "%d bytes" % len(reply))))
                if reply is not None:
                    conn.sendall(reply)
                if after:
                    after()
        except OSError as err:
            log("connection from %s:%d: %s" % (peer + (err,)))
        finally:
            with self.lock:
                self.clients.discard(conn)
            conn.close()
            log("connection from %s:%d closed" % peer)


def take_interface(a):
    """Finds or sets up the interface that carries --ip (and --mac) in this namespace."""
    if not a.iface:
        out = subprocess.run(["ip", "-o", "-4", "addr", "show"], capture_output=True, text=True).stdout
        for line in out.splitlines():
            fields = line.split()
            if fields[3].split("/")[0] == a.ip:
                a.iface = fields[1]
        return
    prefix = ipaddress.IPv4Network("0.0.0.0/" + a.mask).prefixlen
    run("-4", "addr", "flush", "dev", a.iface)
    run("link", "set", "dev", a.iface, "address", a.mac_text.replace("-", ":").lower())
    run("addr", "add", "%s/%d" % (a.ip, prefix), "brd", "+", "dev", a.iface)
    run("link", "set", "dev", a.iface, "up")


def main():
    p = argparse.ArgumentParser(description="Stand-in for one AMP1-8-M unit (UDP 30303, TCP 9760).")
    p.add_argument("--ip", required=True, help="the unit's address")
    p.add_argument("--mask", default="255.255.255.0", help="its netmask (default %(default)s)")
    p.add_argument("--mac", required=True, type=mac_bytes, help="MAC, form 00-04-A3-12-34-56")
    p.add_argument("--name", default="AMP1-8-M", help="unit name, up to 16 ASCII characters")
    p.add_argument("--type", default="AMP1-8-M", help="unit type line of the discovery reply")
    p.add_argument("--iface", help="interface whose address the unit sets at start and moves after "
                   "a reset that follows SET_IP (default: the one holding --ip, left as it is)")
    p.add_argument("--app-version", type=version, default="05.30")
    p.add_argument("--nvram-version", type=version, default="01.00",
                   help="01.00 current layout (4352-byte settings), 5 old layout (768)")
    p.add_argument("--main-fpga-version", type=version, default="01.04")
    p.add_argument("--graphics-version", type=version, default="01.05")
    p.add_argument("--bl-version", type=version, default="03.03",
                   help="bootloader version; 01.02 or older does not answer its version query")
    p.add_argument("--hw-version", type=version, default="1", help="main hardware version (0 and 0x3F are too old)")
    p.add_argument("--no-app", action="store_true", help="no application: the unit sits in bootloader mode")
    p.add_argument("--installer-marker", default="PIC_8_BL_INST",
                   help="text that marks a written PIC image as the bootloader installer (default %(default)s)")
    p.add_argument("--nak", type=lambda s: int(s, 0), action="append", default=[], metavar="CMD",
                   help="answer NAK to this command code (repeatable)")
    p.add_argument("--nak-after-restart", type=lambda s: int(s, 0), action="append", default=[], metavar="CMD",
                   help="answer NAK to this command code once the unit has restarted (repeatable)")
    p.add_argument("--corrupt-reads", action="store_true", help="flip the first byte of every flash read")
    p.add_argument("--mute", action="store_true", help="accept TCP connections but never answer")
    p.add_argument("--reset-delay", type=float, default=1.5, help="seconds away after a reset (default %(default)s)")
    a = p.parse_args()
    a.mac_text = "-".join("%02X" % b for b in a.mac)
    a.installer_marker = a.installer_marker.encode()
    ipaddress.IPv4Address(a.ip)
    namespace = subprocess.run(["ip", "netns", "identify", str(os.getpid())],
                               capture_output=True, text=True).stdout.strip()
    if not namespace:
        sys.exit("unit.py: not inside a named network namespace; start it with stubs/lab "
                 "(it must not answer on this machine's own network)")
    take_interface(a)
    unit = Unit(a)
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    udp.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    udp.bind(("0.0.0.0", UDP_PORT))
    threading.Thread(target=unit.discovery, args=(udp,), daemon=True).start()
    threading.Thread(target=unit.listen, daemon=True).start()
    unit.listening.wait()
    log("ready: %s %s %r in namespace %s on %s, %s, bootloader %04X, application %s, NvRam %04X%s"
        % (a.ip, a.mac_text, a.name, namespace, a.iface, "bootloader mode" if unit.bootloader else "running",
           a.bl_version, "none" if a.no_app else "%04X" % a.app_version, a.nvram_version,
           "".join(" " + o for o, on in (("--mute", a.mute), ("--corrupt-reads", a.corrupt_reads)) if on)
           + "".join(" --nak %d" % c for c in a.nak)))
    try:
        while True:
            time.sleep(3600)
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
