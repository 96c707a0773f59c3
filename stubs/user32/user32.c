/*
 * Stand-in for the user32.dll calls that Mono's WinForms has no stand-in for, as 010 makes them:
 *
 * DestroyIcon (IconCollection frees the icons it made with Bitmap.GetHicon). Under Mono an HICON of
 * Bitmap.GetHicon is a copy of the bitmap in libgdiplus, which this frees (GdipDisposeImage); the
 * Icon made from it keeps a copy of its own.
 *
 * FindWindow and PostMessage between processes (ExitReceiver.RequestExit). Mono's WinForms draws
 * each window as an X window: FindWindow looks for the X window of that name on the display
 * ($DISPLAY) and answers the window Mono knows it by (its HWND), the child that Mono puts in each
 * named window; the class name is not looked at, Mono's windows have none of their own.
 * PostMessage sends the message to it as the X client message that Mono's own PostMessage uses
 * (_SWF_PostMessageAtom: hwnd, message, wParam, lParam), so it arrives in the message loop of the
 * process that has the window. libX11 is loaded when first needed.
 *
 * GetForegroundWindow, GetWindowThreadProcessId and AttachThreadInput, as the File Downloader makes them
 * (see below).
 *
 * GetDoubleClickTime, as 041's device button operation asks it (see below).
 *
 * RegisterWindowMessageW, as 041's AutoPlayCanceler registers the shell's message (see below).
 * SendMessage, as 041's folder tree sends it (see below).
 *
 * Built by the build into bin/libuser32.so.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <string.h>

int DestroyIcon(void *icon)
{
    void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY | RTLD_NOLOAD);
    int (*dispose)(void *) = gdiplus ? (int (*)(void *))dlsym(gdiplus, "GdipDisposeImage") : 0;
    int ok = icon && dispose && dispose(icon) == 0;
    if (gdiplus) dlclose(gdiplus);
    return ok;
}

typedef unsigned long XID;
typedef struct {
    int type;
    unsigned long serial;
    int send_event;
    void *display;
    XID window;
    XID message_type;
    int format;
    long l[5];
} ClientMessageEvent;
typedef union { ClientMessageEvent client; long pad[24]; } Event;

static struct {
    void *(*OpenDisplay)(const char *);
    int (*CloseDisplay)(void *);
    XID (*DefaultRootWindow)(void *);
    int (*QueryTree)(void *, XID, XID *, XID *, XID **, unsigned int *);
    int (*FetchName)(void *, XID, char **);
    int (*Free)(void *);
    XID (*InternAtom)(void *, const char *, int);
    int (*SendEvent)(void *, XID, int, long, Event *);
    int (*Flush)(void *);
} x;

static int load_x11(void)
{
    static void *lib;
    if (!lib && (lib = dlopen("libX11.so.6", RTLD_LAZY))) {
        *(void **)&x.OpenDisplay = dlsym(lib, "XOpenDisplay");
        *(void **)&x.CloseDisplay = dlsym(lib, "XCloseDisplay");
        *(void **)&x.DefaultRootWindow = dlsym(lib, "XDefaultRootWindow");
        *(void **)&x.QueryTree = dlsym(lib, "XQueryTree");
        *(void **)&x.FetchName = dlsym(lib, "XFetchName");
        *(void **)&x.Free = dlsym(lib, "XFree");
        *(void **)&x.InternAtom = dlsym(lib, "XInternAtom");
        *(void **)&x.SendEvent = dlsym(lib, "XSendEvent");
        *(void **)&x.Flush = dlsym(lib, "XFlush");
    }
    return lib && x.OpenDisplay && x.CloseDisplay && x.DefaultRootWindow && x.QueryTree && x.FetchName
        && x.Free && x.InternAtom && x.SendEvent && x.Flush;
}

/* The window named name under parent (depth first), 0 if none. */
static XID find_named(void *display, XID parent, const char *name)
{
    XID root, up, *children = NULL, found = 0;
    unsigned int count = 0;
    char *title = NULL;
    if (x.FetchName(display, parent, &title) && title) {
        if (strcmp(title, name) == 0) found = parent;
        x.Free(title);
        if (found) return found;
    }
    if (!x.QueryTree(display, parent, &root, &up, &children, &count)) return 0;
    for (unsigned int i = 0; i < count && !found; i++) found = find_named(display, children[i], name);
    if (children) x.Free(children);
    return found;
}

/* The names come as Mono passes LPTStr strings: UTF-8. */
void *FindWindow(const char *className, const char *windowName)
{
    XID window = 0, root, up, *children = NULL;
    unsigned int count = 0;
    (void)className;
    if (!windowName || !load_x11()) return 0;
    void *display = x.OpenDisplay(NULL);
    if (!display) return 0;
    window = find_named(display, x.DefaultRootWindow(display), windowName);
    if (window && x.QueryTree(display, window, &root, &up, &children, &count) && count > 0) window = children[0];
    if (children) x.Free(children);
    x.CloseDisplay(display);
    return (void *)window;
}

int PostMessage(void *hWnd, uint32_t msg, uint32_t wParam, uint32_t lParam)
{
    Event event;
    if (!hWnd || !load_x11()) return 0;
    void *display = x.OpenDisplay(NULL);
    if (!display) return 0;
    memset(&event, 0, sizeof(event));
    event.client.type = 33; /* ClientMessage */
    event.client.window = (XID)hWnd;
    event.client.message_type = x.InternAtom(display, "_SWF_PostMessageAtom", 0);
    event.client.format = 32;
    event.client.l[0] = (long)hWnd;
    event.client.l[1] = (long)msg;
    event.client.l[2] = (long)wParam;
    event.client.l[3] = (long)lParam;
    int ok = x.SendEvent(display, (XID)hWnd, 0, 0, &event) != 0;
    x.Flush(display);
    x.CloseDisplay(display);
    return ok;
}

/* The calls the File Downloader makes to bring its dialogs to the front (DSS.App.FileDownloader.Win32):
 * there is no Windows window manager here, so no window of another thread is in the foreground, it
 * belongs to no thread, and no thread input is attached (Mono's own windows come up in front by
 * themselves). */
void *GetForegroundWindow(void) { return 0; }

int GetWindowThreadProcessId(void *window, uint32_t *processId)
{
    if (processId) *processId = 0;
    return 0;
}

int AttachThreadInput(uint32_t attach, uint32_t attachTo, int doAttach) { return 0; }

/* GetDoubleClickTime, which 041's device button operation asks to tell a double press of a recorder's
 * rewind or fast forward button from a held one: the double-click time of a system whose user left
 * it as it comes, 500 ms (Mono's WinForms answers the same for SystemInformation.DoubleClickTime). */
uint32_t GetDoubleClickTime(void) { return 500; }

/* RegisterWindowMessageW, with which 041's AutoPlayCanceler learns the number of the shell's
 * "QueryCancelAutoPlay" message: each name gets a number of its own from 0xC000 up, the same name
 * the same number. Mono's windows get their messages within the process only, so the numbers are
 * the process's; no more than 64 names are kept (0 for a name past them, as Windows answers a
 * failure). */
uint32_t RegisterWindowMessageW(const uint16_t *name)
{
    static uint16_t names[64][256];
    static int count;
    int i, n;
    for (n = 0; name[n] != 0 && n < 255; n++) {
    }
    for (i = 0; i < count; i++) {
        if (memcmp(names[i], name, n * 2) == 0 && names[i][n] == 0) {
            return 0xC000 + i;
        }
    }
    if (count == 64) {
        return 0;
    }
    memcpy(names[count], name, n * 2);
    return 0xC000 + count++;
}

/* SendMessage, which 041's folder tree (DSSStylishTreeView) sends to its own window as it is created:
 * TVM_SETEXTENDEDSTYLE with the native tree's double-buffer style. Mono's TreeView draws itself and has
 * no native extended styles, so the message is answered as a window that has none (0, the styles it had). */
intptr_t SendMessage(void *hWnd, uint32_t msg, uintptr_t wParam, intptr_t lParam) { return 0; }
