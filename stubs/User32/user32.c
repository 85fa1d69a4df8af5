/*
 * Stand-in for User32.dll's FindWindow (a Windows DLL), for X11.
 * Built to libUser32.so beside the program, which Mono loads for [DllImport("User32.dll")].
 * FindWindow answers the id of the first top-level X11 window whose WM_CLASS class is
 * className (and whose name is windowName when one is given), 0 when there is none or no display.
 */
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

static Window find(Display *display, Window window, const char *className, const char *windowName)
{
    XClassHint hint;
    Window root, parent, *children = NULL, found = 0;
    unsigned int count, i;

    if (XGetClassHint(display, window, &hint)) {
        int match = hint.res_class && strcmp(hint.res_class, className) == 0;
        XFree(hint.res_name);
        XFree(hint.res_class);
        if (match && windowName) {
            char *name = NULL;
            match = XFetchName(display, window, &name) && name && strcmp(name, windowName) == 0;
            XFree(name);
        }
        /* A window that carries WM_CLASS is a top-level client: its own children are not searched. */
        return match ? window : 0;
    }
    /* Windows without WM_CLASS (the root, a window manager's frames) hold the top-level clients. */
    if (!XQueryTree(display, window, &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && !found; i++)
        found = find(display, children[i], className, windowName);
    if (children)
        XFree(children);
    return found;
}

int FindWindow(const char *className, const char *windowName)
{
    Display *display;
    Window found;

    if (!className || !(display = XOpenDisplay(NULL)))
        return 0;
    found = find(display, DefaultRootWindow(display), className, windowName);
    XCloseDisplay(display);
    return (int)found;
}
