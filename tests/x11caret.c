/*
 * Test helper, not part of the program and not a stand-in: a guard against a race in Mono's
 * X11 driver. Mono keeps one text caret for all UI threads and draws it from whichever thread
 * paints, while another thread may free the caret's GC. The program opens dialogs from worker
 * threads, so a paint can draw with a freed or null GC and crash the test run. Preloaded into
 * the test run, this keeps the GCs that Mono frees alive and skips a line drawn with no GC. It
 * hooks dlsym, through which Mono looks up X11's functions.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>

typedef int (*draw_line_fn)(void *, unsigned long, void *, int, int, int, int);
static draw_line_fn real_draw_line;
static void *(*real_dlsym)(void *, const char *);

static int keep_gc(void *display, void *gc)
{
    return 1;
}

static int draw_line(void *display, unsigned long drawable, void *gc, int x1, int y1, int x2, int y2)
{
    return gc ? real_draw_line(display, drawable, gc, x1, y1, x2, y2) : 0;
}

void *dlsym(void *handle, const char *name)
{
    if (!real_dlsym)
        real_dlsym = (void *(*)(void *, const char *))dlvsym(RTLD_NEXT, "dlsym", "GLIBC_2.34");
    if (!real_dlsym)
        real_dlsym = (void *(*)(void *, const char *))dlvsym(RTLD_NEXT, "dlsym", "GLIBC_2.2.5");
    if (strcmp(name, "XFreeGC") == 0)
        return (void *)keep_gc;
    if (strcmp(name, "XDrawLine") == 0) {
        real_draw_line = (draw_line_fn)real_dlsym(handle, name);
        return real_draw_line ? (void *)draw_line : NULL;
    }
    return real_dlsym(handle, name);
}
