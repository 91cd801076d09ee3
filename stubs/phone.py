#!/usr/bin/env python3
# Stand-in for an Android phone running the mirroring service: answers UDP discovery, connects
# (wireless) or accepts through the adb stand-in (USB), streams an ffmpeg test picture as H.264
# and prints every JSON message the PC sends. Protocol: README.md, "Phone protocol".
import argparse, json, os, re, signal, socket, struct, subprocess, sys, threading

p = argparse.ArgumentParser()
p.add_argument("--name", default="Stand-in Phone")
p.add_argument("--device-id")
p.add_argument("--package", default="com.example.game")
p.add_argument("--app", action="store_true", help="the package is not a game")
p.add_argument("--size", default="540x960")
p.add_argument("--fps", type=int, default=30)
p.add_argument("--discover-port", type=int, default=40010)
p.add_argument("--connect", metavar="HOST:PORT")
p.add_argument("--usb", action="store_true")
p.add_argument("--serial", default="STANDIN01")
p.add_argument("--usb-type", default="USB3.0")
args = p.parse_args()

deviceId = args.device_id or re.sub(r"[^a-z0-9]+", "-", args.name.lower()).strip("-")
width, height = (int(v) for v in args.size.split("x"))
package = [args.package, not args.app]
screenOff = False
regFile = os.path.join(os.environ.get("SMARTCAST_ADB_DIR", "/tmp/smartcast-adb"), args.serial)

printLock = threading.Lock()
sessionLock = threading.Lock()  # held while a PC connection is active
current = None                  # [sock, sendLock, ffmpeg process] of the active connection


def say(line):
    with printLock:
        print(line, flush=True)


def send(conn, kind, payload):
    with conn[1]:
        conn[0].sendall(kind + struct.pack(">I", len(payload)) + payload)


def sendJson(conn, obj):
    send(conn, b"J", json.dumps(obj).encode("utf-8"))


def recvExact(sock, n):
    data = b""
    while len(data) < n:
        chunk = sock.recv(n - len(data))
        if not chunk:
            return None
        data += chunk
    return data


def packageMessage():
    return {"type": "package", "packageName": package[0], "isGame": package[1]}


def pumpVideo(conn):
    out = conn[2].stdout
    try:
        while True:
            data = out.read1(65536)
            if not data:
                return
            send(conn, b"V", data)
    except (OSError, ValueError):
        pass


def session(sock, how):
    # one PC connection: info, package, video; prints what the PC sends until it closes
    global current, screenOff
    ffmpeg = subprocess.Popen(
        ["ffmpeg", "-loglevel", "error", "-re", "-f", "lavfi",
         "-i", "testsrc2=size=%dx%d:rate=%d" % (width, height, args.fps),
         "-c:v", "libx264", "-preset", "ultrafast", "-tune", "zerolatency", "-g", str(args.fps),
         "-pix_fmt", "yuv420p", "-f", "h264", "-"],
        stdin=subprocess.DEVNULL, stdout=subprocess.PIPE)
    conn = [sock, threading.Lock(), ffmpeg]
    current = conn
    say("CONNECTED " + how)
    try:
        sendJson(conn, {"type": "info", "name": args.name, "deviceId": deviceId,
                        "usbType": args.usb_type if how == "usb" else "",
                        "width": width, "height": height, "screenOff": screenOff,
                        "smallMirror": False, "superFast": True, "fpsLimit": True,
                        "videoAndAudio": True, "showAudioView": True, "audioEffect": True,
                        "highFps": True, "showFps": True, "privacy": True,
                        "headSetEffect": True, "dtsEffect": True})
        sendJson(conn, packageMessage())
        threading.Thread(target=pumpVideo, args=(conn,), daemon=True).start()
        while True:
            head = recvExact(sock, 5)
            if head is None:
                break
            payload = recvExact(sock, struct.unpack(">I", head[1:])[0])
            if payload is None:
                break
            if head[:1] != b"J":
                continue
            text = payload.decode("utf-8")
            say("RECV " + text)
            msg = json.loads(text)
            if msg.get("type") == "screen":
                screenOff = bool(msg.get("off"))
                sendJson(conn, {"type": "screen", "off": screenOff})
    except OSError:
        pass
    current = None
    ffmpeg.kill()
    ffmpeg.wait()
    sock.close()
    say("DISCONNECTED")


def connectTo(hostPort):
    host, port = hostPort.rsplit(":", 1)
    if not sessionLock.acquire(blocking=False):
        return  # already connected to a PC
    try:
        sock = socket.create_connection((host, int(port)), timeout=5)
        sock.settimeout(None)
    except OSError as e:
        say("CONNECT FAILED %s %s" % (hostPort, e))
        sessionLock.release()
        return
    try:
        session(sock, "wireless")
    finally:
        sessionLock.release()


def discovery(udp):
    while True:
        data, addr = udp.recvfrom(2048)
        text = data.decode("utf-8", "replace")
        if text == "[SEARCH]":
            udp.sendto(("[DEVICE]##%s|%s" % (deviceId, args.name)).encode("utf-8"), addr)
        elif text.startswith("[CONNECT]##"):
            target, _, hostPort = text[len("[CONNECT]##"):].partition("|")
            if target == deviceId:
                threading.Thread(target=connectTo, args=(hostPort,), daemon=True).start()


def usbServer(server):
    while True:
        sock, _ = server.accept()
        with sessionLock:
            session(sock, "usb")


def stop(*_):
    conn = current
    if conn:
        conn[2].kill()
        conn[2].wait()
    if args.usb:
        try:
            os.remove(regFile)
        except OSError:
            pass
    os._exit(0)


signal.signal(signal.SIGTERM, stop)
signal.signal(signal.SIGINT, stop)

if args.discover_port:
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    try:
        udp.bind(("127.0.0.1", args.discover_port))
        threading.Thread(target=discovery, args=(udp,), daemon=True).start()
    except OSError as e:
        say("UDP %d unavailable (%s), discovery off" % (args.discover_port, e))

if args.usb:
    server = socket.socket()
    server.bind(("127.0.0.1", 0))
    server.listen(1)
    port = server.getsockname()[1]
    os.makedirs(os.path.dirname(regFile), exist_ok=True)
    with open(regFile, "w") as f:
        f.write("%d %d\n" % (os.getpid(), port))
    say("LISTENING usb %d" % port)
    threading.Thread(target=usbServer, args=(server,), daemon=True).start()

if args.connect:
    threading.Thread(target=connectTo, args=(args.connect,), daemon=True).start()

for line in sys.stdin:
    words = line.split()
    if not words:
        continue
    if words[0] == "quit":
        stop()
    elif words[0] == "package" and len(words) == 3 and words[2] in ("game", "app"):
        package[:] = [words[1], words[2] == "game"]
        msg = packageMessage()
    elif words[0] == "warning" and len(words) == 2 and words[1] in ("wireless", "wired"):
        msg = {"type": "warning", "warning": words[1]}
    else:
        say("UNKNOWN COMMAND " + line.strip())
        continue
    conn = current
    if conn:
        try:
            sendJson(conn, msg)
        except OSError:
            pass
    else:
        say("NOT CONNECTED")

# EOF on stdin is not an exit: keep serving until quit by a signal
while True:
    signal.pause()
