#!/usr/bin/python3
"""Test stand-in for the content of the manager's FTP update site, plus its programming files.

Lays out DIR/ProdUpdate/AMP1-8-M/ as src/Class/CheckFtpUpdate.cs lists and downloads it:
the five programming files in the program's own format (cProgrammingFiles.Save: 64-byte text
header, big-endian length, big-endian checksum, 8 zero bytes, image), a Readme and a Manual PDF
(one blank page each) and the manager version .txt.  With --prog-only, only the five programming
files are written, straight into DIR (e.g. an install's ProgrammingFiles folder).
Image contents are made-up deterministic filler (derived from part, name and version).
Python 3 standard library only.
"""
import argparse, hashlib, os, re, struct, sys

FTP_SUBDIR = os.path.join("ProdUpdate", "AMP1-8-M")     # CheckFtpUpdate.cs: ftp://host/ProdUpdate/AMP1-8-M/
SETTINGS_SIZE = 4352                                   # Marshal.SizeOf(tsUserSettings): 768 NvRam + 7 * 512 presets
# key: (part number, root name / header type, extension, image KiB (multiple of 4), default version)
PROG = {
    "main-fpga": ("848200", "MAIN_FPGA", ".woh", 64, "01.16"),
    "grpx-fpga": ("848311", "GRPX_8_FPGA", ".woh", 48, "01.12"),
    "pic-main":  ("848308", "PIC_8_MAIN", ".woh", 32, "05.30"),
    "pic-bl":    ("848310", "PIC_8_BL_INST", ".woh", 16, "03.03"),   # bootloader >= 03.03 needed for PIC writes
    "factory":   ("848313", "PIC_8_FACTORY", ".wcfg", None, "01.00"),
}
# Documents: the name must start with a part-number-like 6-character prefix followed by "_"
# (DoCheckForUpdates -> FilePartnumber + getLocalResourceFileName(PN + "_*.*")) and match
# "*AMP1-8-M_README_*.pdf" / "*AMP1-8-M_MANUAL_*.pdf" (MainForm.UnitSetupAndFiles.cs btnReadme/btnManual).
DOCS = {"readme": ("848390", "AMP1-8-M_README"), "manual": ("848391", "AMP1-8-M_MANUAL")}
MANAGER_NAME = "AMP1-8-M_MANAGER_V{}.txt"
VERSION_RE = re.compile(r"^[0-9a-f]{2}\.[0-9a-f]{2}$")   # cVersion.VString round trip: two lowercase hex pairs


def pad(name, value, length=16):
    """cProgrammingFiles.FixedLengthPadding: name, '_' fill, value, '_'."""
    value += "_"
    return name + "_" * max(0, length - len(name) - len(value)) + value


def woh(type_name, version, data, date, time):
    """Bytes of a programming file exactly as cProgrammingFiles.Save writes them."""
    header = (pad(type_name, "") + pad("DATE:", date) + pad("TIME:", time) + pad("VERSION:", version)).encode()
    assert len(header) == 64, header
    buf = bytearray(header + struct.pack(">I", len(data)) + bytes(4) + bytes(8) + data)
    struct.pack_into(">I", buf, 68, (-sum(buf)) & 0xFFFFFFFF)   # setFileHeaderCheckSum(b, 68)
    return bytes(buf)


def filler(tag, size):
    """Deterministic image: an ASCII tag, then a SHA-256 stream seeded by the tag; last byte not 0xFF
    (TrimGraphicsFlashData cuts trailing 0xFF when an image is read back from a unit)."""
    out, n = bytearray(tag.encode()[:32].ljust(32, b"\0")), 0
    while len(out) < size:
        out += hashlib.sha256(("%s/%d" % (tag, n)).encode()).digest()
        n += 1
    del out[size:]
    if out[-1] == 0xFF:
        out[-1] = 0
    return bytes(out)


def sdi_default():
    """tsSdiInputRelatedData (196 bytes) as cUserSettings.GetDefaultSdiData builds it."""
    pairs = b"".join(b"Pair".ljust(8, b"\0") + str(i).encode().ljust(8, b"\0") for i in range(1, 9))
    main = bytes([0xFF]) + bytes([0x99] * 4) + pairs + bytes(31)       # tsMainScreenData, 164 bytes
    return main + bytes(16) + bytes(16)                                 # TrimLevel all 0, Reserved


def settings_image():
    """tsUserSettings (4352 bytes) with defaults that are in range (Constants.cs enums)."""
    meter = struct.pack("<BBBbbbBBB", 0, 1, 1, -20, -30, 0, 24, 18, 12)  # AES, IEC1 bar/float, limits, ref, colours
    opts = struct.pack("<BBBBBHBBBBBBbbB2x",
                       1,            # SpeakerMute = DEFAULT_SPEAKER_MUTE (SPEAKER_MUTE_HP)
                       0, 0,         # AnalogOutput fixed, SpeakerTrimControl off
                       0x15, 0x15,   # DEFAULT_SCREEN_BRIGHTNESS (range 0x01..0x20)
                       8 * 60,       # DEFAULT_SCREEN_SAVER_TIME, Lsb then Msb
                       1, 1,         # DolbyPaDetect on, NonAudioDetect on
                       0x54,         # DEFAULT_DELAY (MINIMUM_PA_DETECT_DELAY)
                       0, 0, 0,      # TrimControlEnabled off, VOLUME_BALANCE_CONTROL, PSM_NONE
                       0, 0, 0)      # Treble, Bass = 0 (-12..12), TC_LOW_CUT_DISABLED
    nvram = (bytes([0x00, 0x01, 0, 0, 0]) + bytes(3)            # NvRam version 0x0100, setting no., MiscFlags
             + b"AMP1-8-M".ljust(16, b"\0") + bytes(2 + 14)     # UnitName, ReservedG, ReservedB
             + bytes(4) + bytes(4) + bytes(16)                  # IPAddress 0.0.0.0, IPMask 0.0.0.0, ReservedC
             + meter + bytes(19) + opts + bytes(10)             # MeterInfo, ReservedD, UserOptions, ReservedE
             + sdi_default() * 2 + bytes(256))                  # SdiData[2], ReservedF
    preset = bytes([0]) + bytes(21) + bytes(2) + bytes([0]) + bytes(3) + sdi_default() * 2 + bytes(92)  # invalid/empty
    image = nvram + preset * 7
    assert len(nvram) == 768 and len(preset) == 512 and len(image) == SETTINGS_SIZE
    return image


def pdf(title):
    """A minimal valid PDF with one blank Letter page."""
    objs = [b"<< /Type /Catalog /Pages 2 0 R >>", b"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << >> >>",
            b"<< /Title (" + title.encode() + b") >>"]
    out, offs = bytearray(b"%PDF-1.4\n"), []
    for i, o in enumerate(objs, 1):
        offs.append(len(out))
        out += b"%d 0 obj\n%s\nendobj\n" % (i, o)
    xref = len(out)
    out += b"xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1)
    out += b"".join(b"%010d 00000 n \n" % o for o in offs)
    out += b"trailer\n<< /Size %d /Root 1 0 R /Info 4 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)
    return bytes(out)


def build(args):
    """(file name, content, glob-ish stale test) for everything to write."""
    date, time = args.stamp.split()
    files = []
    for key, (pn, root, ext, kib, _) in PROG.items():
        ver = getattr(args, key.replace("-", "_"))
        name = "%s_%s_V%s%s" % (pn, root, ver, ext)           # FormatProgrammingFileName (".wcfg" for factory)
        if ext == ".wcfg":  # settings layout version must read back as 256 (ReadSettingsFiles), i.e. "01.00"
            body = woh("PIC_8_FACTORY", "01.00", settings_image(), date, time)
        else:
            body = woh(root, ver, filler(name, kib * 1024), date, time)
        files.append((key, name, body, lambda f, pn=pn, ext=ext: pn in f and f.endswith(ext)))
    if not args.prog_only:
        for key, (pn, root) in DOCS.items():
            ver = getattr(args, key)
            files.append((key, "%s_%s_V%s.pdf" % (pn, root, ver), pdf("%s %s" % (root, ver)),
                          lambda f, pn=pn: f.startswith(pn + "_")))
        files.append(("manager", MANAGER_NAME.format(args.manager), ("AMP1-8-M Manager %s\n" % args.manager).encode(),
                      lambda f: f.startswith("AMP1-8-M_MANAGER_V") and f.endswith(".txt")))
    return files


def main():
    ap = argparse.ArgumentParser(description=__doc__.split("\n")[0])
    ap.add_argument("dir", help="FTP root (gets ProdUpdate/AMP1-8-M/), or with --prog-only the target folder")
    ap.add_argument("--prog-only", action="store_true", help="write only the five programming files, into DIR itself")
    for key, (pn, root, ext, _, dflt) in PROG.items():
        ap.add_argument("--" + key, default=dflt, metavar="VV.VV", help="%s %s version (default %s)" % (pn, root, dflt))
    ap.add_argument("--firmware", metavar="VV.VV", help="set the four .woh versions at once")
    ap.add_argument("--readme", default="01.00", metavar="VV.VV")
    ap.add_argument("--manual", default="01.00", metavar="VV.VV")
    ap.add_argument("--manager", default="05.30", metavar="VV.VV", help="manager version in the .txt name (program is 05.30)")
    ap.add_argument("--omit", action="append", default=[], choices=list(PROG) + list(DOCS) + ["manager"],
                    help="leave this file out (repeatable)")
    ap.add_argument("--stamp", default="20240101 12:00", help="header DATE/TIME, 'yyyyMMdd HH:mm'")
    args = ap.parse_args()
    if args.firmware:
        args.main_fpga = args.grpx_fpga = args.pic_main = args.pic_bl = args.firmware
    for key in list(PROG) + list(DOCS) + ["manager"]:
        v = getattr(args, key.replace("-", "_"))
        if not VERSION_RE.match(v) or v == "00.00":
            ap.error("--%s %r: need two lowercase hex pairs 'VV.VV', not 00.00 (cVersion.VString)" % (key, v))
    if not re.match(r"^\d{8} \d\d:\d\d$", args.stamp):
        ap.error("--stamp must be 'yyyyMMdd HH:mm'")

    dest = args.dir if args.prog_only else os.path.join(args.dir, FTP_SUBDIR)
    os.makedirs(dest, exist_ok=True)
    for key, name, body, stale in build(args):
        for old in os.listdir(dest):        # one version per part, like cProgrammingFiles.DeleteOldFiles
            if stale(old) and os.path.isfile(os.path.join(dest, old)):
                os.remove(os.path.join(dest, old))
        if key in args.omit:
            continue
        path = os.path.join(dest, name)
        with open(path + ".tmp", "wb") as f:
            f.write(body)
        os.chmod(path + ".tmp", 0o644)
        os.replace(path + ".tmp", path)
        print(path)


if __name__ == "__main__":
    sys.exit(main())
