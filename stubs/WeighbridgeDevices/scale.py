#!/usr/bin/env python3
"""Stand-in for the weighbridge's scale: a serial device on a pseudo-terminal.

    scale.py LINK [FRAME...]

Makes a pseudo-terminal, links LINK (for example /dev/ttyS-scale) to it, and while a program has
the port open keeps sending the frames it was given, one after the other (for example
"ST,+00123kg"), each followed by CR LF, paced at the baud rate the program set on the port; with
no FRAME it sends nothing, as a scale that stays silent. Runs until killed; removes LINK on exit.
Mono's SerialPort needs the serial shim (stubs/serialshim) to open a pseudo-terminal.
"""
import os
import select
import signal
import sys
import termios
import time
import tty

SPEEDS = {getattr(termios, "B%d" % b): b for b in
          (300, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200) if hasattr(termios, "B%d" % b)}


def drain(name):
    """Reads away what the last program left unread, so the next one starts at a frame."""
    fd = os.open(name, os.O_RDONLY | os.O_NONBLOCK | os.O_NOCTTY)
    try:
        tty.setraw(fd)
        while os.read(fd, 4096):
            pass
    except BlockingIOError:
        pass
    finally:
        os.close(fd)


def main():
    link, frames = sys.argv[1], [(f + "\r\n").encode("ascii") for f in sys.argv[2:]]
    master, slave = os.openpty()
    name = os.ttyname(slave)
    os.close(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(name, link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("scale on %s (%s)" % (link, name), flush=True)
    poller = select.poll()
    poller.register(master, select.POLLIN)
    try:
        was_open, index = False, 0
        while True:
            events = dict(poller.poll(50)).get(master, 0)
            if events & select.POLLHUP:  # nobody has the port open
                if was_open:
                    drain(name)
                was_open = False
                continue
            if events & select.POLLIN:
                os.read(master, 4096)  # what the program sends (or echoes) is not used
            if not was_open:
                time.sleep(0.2)  # let the program set the port up before the first frame
                was_open = True
            if not frames:
                continue
            # The master's termios calls act on the port the program opened.
            baud = SPEEDS.get(termios.tcgetattr(master)[5], 9600)
            frame = frames[index % len(frames)]
            index += 1
            os.write(master, frame)
            time.sleep(len(frame) * 10.0 / baud)  # start bit, 8 data bits, stop bit
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
