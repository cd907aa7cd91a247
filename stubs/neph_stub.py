#!/usr/bin/env python3
"""Stand-in for the nephelometer, a device these machines lack; not part of the program.

It opens a pseudo-terminal, links it under the path given on the command line, and speaks the
instrument's protocol as src/Neph.cs writes and reads it, from a state of its own: its settings,
its clock and its mode (run mode, serial loop or system test). It prints each command it receives.

    python3 stubs/neph_stub.py /tmp/neph-port [--period 2] [--loop-delay 1] [--listing-delay 0] [--systest 5] [--clock yyMMddHHmm]

Mono opens the link's pseudo-terminal with stubs/ptyioctl.so loaded through LD_PRELOAD.
"""
import argparse
import datetime
import os
import pty
import select
import signal
import sys
import time
import tty

EOL = "\n\r"


class Instrument:
    def __init__(self, args):
        self.args = args
        self.mode = "run"
        self.loop_at = None        # when the serial loop banner is due
        self.systest_until = None  # when the system test ends
        self.listing_at = None     # when the self-check listing is due
        self.next_data = time.time() + args.period
        self.clock_offset = datetime.timedelta()
        if args.clock:
            self.clock_offset = datetime.datetime.strptime(args.clock, "%y%m%d%H%M") - datetime.datetime.now()
        self.clock_parts = {}
        self.settings = dict(serial=7, run_mode=1, post=1, integration=60, intervals=60,
                             cal_span=500, cal_zero=20, current_zero=18, span_bscat=12.34,
                             cst=1.5, bmass=0, run_hours=1234, low_lamp=100, volts=12.0,
                             heater_temp=1, t_set=30, rh_set=60, rh_slope=1000, rh_offset=10,
                             inside_t=0.0, outside_t=0.0, pressure=0.0)

    def now(self):
        return datetime.datetime.now() + self.clock_offset

    def readings(self):
        s = self.settings
        t = time.time()
        return dict(bscat=s["span_bscat"] / 10 + (t % 10) / 100, t_in=22.0 + s["inside_t"],
                    t_out=18.0 + s["outside_t"], rh=45.0 + s["rh_offset"] / 10,
                    p=1013.2 + s["pressure"])

    def listing(self):
        s = self.settings
        rows = [("SERIAL NUMBER", s["serial"]), ("RUN MODE", s["run_mode"]),
                ("POST AT START", s["post"]), ("INTEGRATION TIME", s["integration"]),
                ("INTERVALS", s["intervals"]), ("DATE/TIME", self.now().strftime("%y%m%d, %H%M")),
                ("CAL SPAN", s["cal_span"]), ("CAL ZERO", s["cal_zero"]),
                ("CURRENT ZERO", s["current_zero"]), ("SPAN GAS BSCAT", "%.2f" % s["span_bscat"]),
                ("CST", "%.2f" % s["cst"]), ("OUTPUT BMASS", s["bmass"]),
                ("TOTAL RUN TIME", "%d HOURS" % s["run_hours"]), ("LOW LAMP LIMIT", s["low_lamp"]),
                ("SUPPLY VOLTS", "%.3f" % s["volts"]), ("LAMP CURRENT", "%.2f" % (s["volts"] / 10)),
                ("HEATER CONTROL", s["heater_temp"]), ("T SETPOINT", s["t_set"]),
                ("RH SETPOINT", s["rh_set"]), ("RH SLOPE", s["rh_slope"]),
                ("RH OFFSET", s["rh_offset"]), ("INSIDE T CORR", "%.1f" % s["inside_t"]),
                ("OUTSIDE T CORR", "%.1f" % s["outside_t"]), ("PRESSURE CORR", "%.1f" % s["pressure"])]
        return ["NEPH STAND-IN %03d" % s["serial"]] + ["%-17s%s" % row for row in rows]

    def data_line(self):
        r = self.readings()
        return "%s B=%.3f T=%.1f RH=%.1f P=%.1f" % (self.now().strftime("%y%m%d %H:%M:%S"),
                                                    r["bscat"], r["t_in"], r["rh"], r["p"])

    # Settings writes: letter -> (setting, decoder of the four characters after it)
    WRITES = {"N": ("serial", lambda v: int(v[1:])), "O": ("run_mode", int), "U": ("post", int),
              "I": ("integration", int), "C": ("intervals", int), "s": ("cal_span", int),
              "z": ("cal_zero", int), "g": ("span_bscat", lambda v: int(v) / 100),
              "c": ("cst", lambda v: int(v) / 100), "b": ("bmass", int), "J": ("low_lamp", int),
              "t": ("heater_temp", int), "k": ("t_set", int), "h": ("rh_set", int),
              "F": ("rh_slope", int), "G": ("rh_offset", int),
              "B": ("pressure", lambda v: (int(v) - 100) / 10)}

    def command(self, cmd):
        """Handles one command and returns the reply lines."""
        print(cmd, flush=True)
        letter, value = cmd[1], cmd[2:]
        if cmd == "NM":
            if self.mode == "run":
                self.loop_at = time.time() + self.args.loop_delay
            return []
        if cmd == "Nmmmmm":
            return {"serial": ["!"], "systest": ["ST"]}.get(self.mode, [])
        if cmd == "NEEEEE":
            self.mode, self.next_data = "run", time.time() + self.args.period
            return []
        if letter == "@":
            r = self.readings()
            test = value[0]
            if test == "P":
                self.listing_at = time.time() + self.args.listing_delay
                return []
            if test == "A":
                return [" ".join("CH%d=%04d" % (i, int(v * 10) % 10000)
                                 for i, v in enumerate(sorted(r.values())))]
            if test == "T":
                return ["T_IN=%.1f T_OUT=%.1f" % (r["t_in"], r["t_out"])]
            if test == "B":
                return ["P=%.1f MB" % r["p"]]
            if test == "H":
                return ["RH=%.1f %%" % r["rh"]]
            if test == "S":
                self.mode, self.systest_until = "systest", time.time() + self.args.systest
            return []
        if letter == "K":
            self.settings["inside_t" if value[0] == "1" else "outside_t"] = (int(value[1:]) - 100) / 10
        elif letter in "RYDT":
            self.set_clock(letter, value)
        elif letter == "Z":
            self.settings["current_zero"] = self.settings["cal_zero"]
        elif letter == "X":
            self.settings["span_bscat"] = self.settings["cal_span"] / 10
        elif letter in self.WRITES:
            name, decode = self.WRITES[letter]
            self.settings[name] = decode(value)
        return []

    def set_clock(self, letter, value):
        if letter == "R":
            self.clock_parts = {}
            return
        self.clock_parts[letter] = value
        if len(self.clock_parts) == 3:
            p = self.clock_parts
            target = datetime.datetime(int(p["Y"]), int(p["D"][:2]), int(p["D"][2:]),
                                       int(p["T"][:2]), int(p["T"][2:]))
            self.clock_offset = target - datetime.datetime.now()

    def due(self):
        """Replies that time brings: the serial loop banner, the listing, the end of a system test, data lines."""
        t, out = time.time(), []
        if self.listing_at and t >= self.listing_at:
            self.listing_at = None
            out += self.listing()
        if self.loop_at and t >= self.loop_at:
            self.loop_at, self.mode = None, "serial"
            out.append("SERIAL LOOP")
        if self.systest_until and t >= self.systest_until:
            self.systest_until, self.mode = None, "serial"
        if self.mode == "run" and t >= self.next_data:
            self.next_data = t + self.args.period
            out.append(self.data_line())
        return out


def split(buffer):
    """Takes the complete commands off the front of the buffer: "NM", or "N" and five more."""
    cmds = []
    while True:
        start = buffer.find("N")
        if start < 0:
            return cmds, ""
        buffer = buffer[start:]
        size = 2 if buffer[1:2] == "M" else 6
        if len(buffer) < size:
            return cmds, buffer
        cmds.append(buffer[:size])
        buffer = buffer[size:]


def main():
    parser = argparse.ArgumentParser(description="Stand-in nephelometer on a pseudo-terminal")
    parser.add_argument("link", help="path of the symbolic link to the pseudo-terminal")
    parser.add_argument("--period", type=float, default=2.0, help="seconds between data lines in run mode")
    parser.add_argument("--loop-delay", type=float, default=1.0, help="seconds before the serial loop banner")
    parser.add_argument("--listing-delay", type=float, default=0.0, help="seconds before the self-check listing")
    parser.add_argument("--systest", type=float, default=5.0, help="seconds a system test runs")
    parser.add_argument("--clock", help="the clock's start, yyMMddHHmm (default: this computer's clock)")
    args = parser.parse_args()
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("stand-in instrument on %s -> %s" % (args.link, os.ttyname(slave)), flush=True)
    neph, buffer = Instrument(args), ""
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.05)
            replies = []
            if ready:
                buffer += os.read(master, 1024).decode("ascii", "replace")
                cmds, buffer = split(buffer)
                for cmd in cmds:
                    replies += neph.command(cmd)
            replies += neph.due()
            if replies:
                os.write(master, "".join(line + EOL for line in replies).encode("ascii"))
    finally:
        os.remove(args.link)


if __name__ == "__main__":
    main()
