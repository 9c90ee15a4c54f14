#!/usr/bin/env python3
"""Stand-in for the banknote counter (a device): plays the counter on a pseudo-terminal.

Usage: counter.py BATCH [--link PATH]

It prints the path of the port to open (PATH, a link to the pty, where given) and serves until it
is stopped. Each request for the currency list (09 01) is answered from BATCH, read anew each time,
in the frame layout that src/winclass.cs describes: the count, its serial numbers and the
date-range summary. When BATCH changes, its count is sent unasked, as after a new count.
BATCH lines ('#' starts a comment):
    currency CODE ON|OFF MODE DENOxCOUNT ...
    sn DENO SERIAL
    range START END CODE          (dates yyyy-MM-dd)
    day DATE COUNT VALUE
    answer list|refuse|silent     (default list)
"""
import os, select, signal, sys, time, tty


def frame(payload):
    body = bytes([len(payload)]) + bytes(payload)
    return b"\xaa" + body + bytes([sum(body) & 0xFF])


def num(value):
    return int(value).to_bytes(4, "big")


def hundredths(deno):
    return num(round(float(deno) * 100))


def read_batch(path):
    batch = {"currency": [], "sn": [], "range": [], "day": [], "answer": [["list"]]}
    with open(path) as f:
        for line in f:
            words = line.split("#")[0].split()
            if words:
                batch[words[0]].append(words[1:])
    return batch


def count_frames(batch):
    frames = [frame(b"\x09\x02" + time.strftime("%Y-%m-%d %H:%M:%S").encode())]
    for code, add, mode, *pairs in batch["currency"]:
        data = code.encode() + bytes([add == "ON", len(mode)]) + mode.encode()
        for pair in pairs:
            deno, count = pair.split("x")
            data += hundredths(deno) + num(count)
        frames.append(frame(b"\x09\x03" + data))
    frames.append(frame(b"\x09\x04"))
    if batch["sn"]:
        frames.append(frame(b"\x0b\x01"))
        frames += [frame(b"\x0b\x02" + hundredths(deno) + serial.encode()) for deno, serial in batch["sn"]]
    for start, end, code in batch["range"]:
        frames.append(frame(b"\x0c\x01" + start.encode() + end.encode() + code.encode()))
        frames += [frame(b"\x0c\x02" + day.encode() + num(count) + num(value)) for day, count, value in batch["day"]]
        frames.append(frame(b"\x0c\x03"))
    return frames


def answer(master, batch_path, asked=True):
    batch = read_batch(batch_path)
    mode = batch["answer"][-1][0]
    if mode == "refuse" and asked:
        os.write(master, frame(b"\x09\xff"))
    elif mode == "list":
        os.write(master, b"".join(count_frames(batch)))


def main():
    batch_path = sys.argv[1]
    link = sys.argv[sys.argv.index("--link") + 1] if "--link" in sys.argv else None
    master, slave = os.openpty()
    tty.setraw(slave)
    port = os.ttyname(slave)
    if link:
        if os.path.lexists(link):
            os.remove(link)
        os.symlink(port, link)
        port = link
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print(port, flush=True)
    seen = os.stat(batch_path).st_mtime
    received = b""
    try:
        while True:
            if select.select([master], [], [], 0.2)[0]:
                received += os.read(master, 4096)
            while len(received) >= 3:
                start = received.find(b"\xaa")
                if start < 0:
                    received = b""
                    break
                received = received[start:]
                size = received[1] + 3
                if len(received) < size:
                    break
                if received[2:4] == b"\x09\x01":
                    answer(master, batch_path)
                received = received[size:]
            if os.stat(batch_path).st_mtime != seen:
                seen = os.stat(batch_path).st_mtime
                answer(master, batch_path, asked=False)
    finally:
        if link:
            os.remove(link)


if __name__ == "__main__":
    main()
