/* Stand-in for user32's GetClassName on Linux: Mono loads it as libuser32.so for
   DllImport("user32.dll"). The UI Automation stand-in records the class each window was
   made with under its handle; GetClassName answers it as Windows does. */
#include <stdlib.h>
#include <string.h>

struct entry { void *hwnd; char *name; struct entry *next; };
static struct entry *windows;

static struct entry **find(void *hwnd)
{
    struct entry **e = &windows;
    while (*e && (*e)->hwnd != hwnd) e = &(*e)->next;
    return e;
}

/* Records the class of a window made by the stand-in; a null name forgets the window. */
void StandInSetWindowClass(void *hwnd, const char *name)
{
    struct entry **e = find(hwnd);
    if (*e) { struct entry *gone = *e; *e = gone->next; free(gone->name); free(gone); }
    if (!name) return;
    struct entry *n = malloc(sizeof *n);
    n->hwnd = hwnd; n->name = strdup(name); n->next = windows; windows = n;
}

/* Copies the class name, cut to nMaxCount - 1 characters; 0 for an unknown handle. */
int GetClassName(void *hWnd, char *lpClassName, int nMaxCount)
{
    struct entry *e = *find(hWnd);
    if (!e || nMaxCount <= 0) return 0;
    int n = (int)strlen(e->name);
    if (n > nMaxCount - 1) n = nMaxCount - 1;
    memcpy(lpClassName, e->name, n);
    lpClassName[n] = 0;
    return n;
}
