/*
 * Stand-in for the six Windows calls that DFU_Link.FormStyle makes into user32.dll and dwmapi.dll,
 * which do not exist under Mono on Linux. The build compiles this file into libuser32.so and
 * libdwmapi.so beside each program's assemblies, where Mono finds them for those two names.
 * RedrawWindow really repaints (an X expose of the window); DwmIsCompositionEnabled asks the
 * X server whether a compositing manager runs. The system's window-move loop and the DWM glass
 * frame are Windows' own and are not rebuilt: those calls only return success.
 */
#include <dlfcn.h>

typedef void *Display;
typedef unsigned long XID;

static Display *display;
static Display *(*x_open_display)(const char *);
static int (*x_clear_area)(Display *, XID, int, int, unsigned, unsigned, int);
static int (*x_flush)(Display *);
static XID (*x_intern_atom)(Display *, const char *, int);
static XID (*x_get_selection_owner)(Display *, XID);

/* Opens its own connection to the X server that Mono draws on, loading libX11 at run time. */
static Display *x_display(void)
{
    if (display)
        return display;
    void *x11 = dlopen("libX11.so.6", RTLD_NOW);
    if (!x11)
        return 0;
    x_open_display = dlsym(x11, "XOpenDisplay");
    x_clear_area = dlsym(x11, "XClearArea");
    x_flush = dlsym(x11, "XFlush");
    x_intern_atom = dlsym(x11, "XInternAtom");
    x_get_selection_owner = dlsym(x11, "XGetSelectionOwner");
    display = x_open_display(0);
    return display;
}

/* Under Mono on X11 a window handle is the X window's id: clearing all of it with exposures on
   makes the server send Mono an Expose, and Mono then paints the control. */
int RedrawWindow(void *hwnd, void *update_rect, void *update_region, unsigned flags)
{
    Display *d = x_display();
    if (!d || !hwnd)
        return 0;
    x_clear_area(d, (XID)hwnd, 0, 0, 0, 0, 1);
    x_flush(d);
    return 1;
}

int ReleaseCapture(void)
{
    return 1;
}

/* Returns at once, so that the caller's code after a caption press runs right away. */
int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    return 0;
}

/* Composition is on while a compositing manager owns the selection _NET_WM_CM_S0. */
int DwmIsCompositionEnabled(int *enabled)
{
    Display *d = x_display();
    *enabled = d && x_get_selection_owner(d, x_intern_atom(d, "_NET_WM_CM_S0", 0)) != 0;
    return 0;
}

int DwmSetWindowAttribute(void *hwnd, int attribute, const void *value, int size)
{
    return 0;
}

int DwmExtendFrameIntoClientArea(void *hwnd, const void *margins)
{
    return 0;
}
