/* Stand-in for Windows' user32.dll on Mono/Linux, for SmartCastStudio's WindowUtils.
 * Mono loads it as libuser32.so beside the exe for [DllImport("user32.dll")].
 * Window handles are X window ids; it talks to X on its own connection. */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <pthread.h>
#include <string.h>

static Display *dpy;
static XErrorHandler prevHandler;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Errors on our connection (e.g. a window that went away) are ignored; others go to the previous handler. */
static int onError(Display *d, XErrorEvent *e)
{
    if (d == dpy) return 0;
    return prevHandler ? prevHandler(d, e) : 0;
}

static Display *enter(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy) {
        if ((dpy = XOpenDisplay(NULL)))
            prevHandler = XSetErrorHandler(onError);
    }
    return dpy;
}

static void leave(void)
{
    if (dpy) XFlush(dpy);
    pthread_mutex_unlock(&lock);
}

static Window parentOf(Window w)
{
    Window root = 0, parent = 0, *kids = NULL;
    unsigned int n;
    if (!XQueryTree(dpy, w, &root, &parent, &kids, &n)) return 0;
    if (kids) XFree(kids);
    return parent;
}

static Window findByName(Window w, const char *name)
{
    Window root, parent, *kids = NULL, found = 0;
    unsigned int n;
    char *title = NULL;
    if (XFetchName(dpy, w, &title) && title) {
        int same = strcmp(title, name) == 0;
        XFree(title);
        if (same) return w;
    }
    if (!XQueryTree(dpy, w, &root, &parent, &kids, &n)) return 0;
    while (n-- > 0 && !found)   /* topmost child first */
        found = findByName(kids[n], name);
    if (kids) XFree(kids);
    return found;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    Window w = 0;
    (void)lpClassName;
    if (enter() && lpWindowName) w = findByName(DefaultRootWindow(dpy), lpWindowName);
    leave();
    return (void *)w;
}

void *SetParent(void *hWndChild, void *hWndNewParent)
{
    Window old = 0;
    if (enter()) {
        old = parentOf((Window)hWndChild);
        XReparentWindow(dpy, (Window)hWndChild,
                        hWndNewParent ? (Window)hWndNewParent : DefaultRootWindow(dpy), 0, 0);
    }
    leave();
    return (void *)old;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    Window w = (Window)hWnd, parent;
    XWindowAttributes a, pa;
    int wasVisible = 0;
    if (enter() && XGetWindowAttributes(dpy, w, &a)) {
        wasVisible = a.map_state != IsUnmapped;
        if (nCmdShow == 0) {
            XUnmapWindow(dpy, w);
        } else {
            if (nCmdShow == 3 && (parent = parentOf(w)) && XGetWindowAttributes(dpy, parent, &pa))
                XMoveResizeWindow(dpy, w, 0, 0, pa.width, pa.height);
            XMapWindow(dpy, w);
        }
    }
    leave();
    return wasVisible;
}

/* GetWindowLong / SetWindowLong: values kept per (window, index); nothing else reads them. */
#define GWL_STYLE (-16)
#define WS_CAPTION 0x00C00000L
static struct { Window w; int index; long value; } longs[64];
static int nLongs;

static int slot(Window w, int index)
{
    for (int i = 0; i < nLongs; i++)
        if (longs[i].w == w && longs[i].index == index) return i;
    if (nLongs == 64) return -1;
    longs[nLongs].w = w;
    longs[nLongs].index = index;
    longs[nLongs].value = index == GWL_STYLE ? 0x10CF0000L : 0;  /* WS_OVERLAPPEDWINDOW|WS_VISIBLE */
    return nLongs++;
}

long GetWindowLong(void *hWnd, int nIndex)
{
    long v = 0;
    int i;
    enter();
    if ((i = slot((Window)hWnd, nIndex)) >= 0) v = longs[i].value;
    leave();
    return v;
}

long SetWindowLong(void *hWnd, int nIndex, long dwNewLong)
{
    long old = 0;
    int i;
    if (enter() && (i = slot((Window)hWnd, nIndex)) >= 0) {
        old = longs[i].value;
        longs[i].value = dwNewLong;
        if (nIndex == GWL_STYLE) {  /* caption off: ask the window manager for no decorations */
            long hints[5] = { 2, 0, (dwNewLong & WS_CAPTION) ? 1 : 0, 0, 0 };
            Atom motif = XInternAtom(dpy, "_MOTIF_WM_HINTS", False);
            XChangeProperty(dpy, (Window)hWnd, motif, motif, 32, PropModeReplace,
                            (unsigned char *)hints, 5);
        }
    }
    leave();
    return old;
}

int ReleaseCapture(void)
{
    if (enter()) XUngrabPointer(dpy, CurrentTime);
    leave();
    return 1;
}

/* Mono's message queue cannot be reached from here: a WM_LBUTTONDOWN goes to the window as an X
 * button press at the point in lParam, which Mono turns into that message; others are dropped.
 * Mono hands mouse events to the control that holds the capture, so a button release goes first
 * and ends the capture of the control that was pressed, as the target takes it on Windows. */
#define WM_LBUTTONDOWN 0x0201
void *SendMessage(void *hWnd, int Msg, void *wParam, void *lParam)
{
    XEvent ev;
    (void)wParam;
    if (enter() && Msg == WM_LBUTTONDOWN) {
        memset(&ev, 0, sizeof ev);
        ev.xbutton.display = dpy;
        ev.xbutton.window = (Window)hWnd;
        ev.xbutton.root = DefaultRootWindow(dpy);
        ev.xbutton.x = (short)((long)lParam & 0xFFFF);
        ev.xbutton.y = (short)(((long)lParam >> 16) & 0xFFFF);
        ev.xbutton.button = Button1;
        ev.xbutton.same_screen = True;
        ev.xbutton.type = ButtonRelease;
        ev.xbutton.state = Button1Mask;
        XSendEvent(dpy, (Window)hWnd, False, ButtonReleaseMask, &ev);
        ev.xbutton.type = ButtonPress;
        ev.xbutton.state = 0;
        XSendEvent(dpy, (Window)hWnd, False, ButtonPressMask, &ev);
    }
    leave();
    return 0;
}
