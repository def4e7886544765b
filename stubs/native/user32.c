/* Stand-in for user32.dll (built as libuser32.so, which Mono finds for DllImport("user32.dll")):
 * windows are handles with a registered window procedure, and each window has a message queue.
 * SendMessageW calls the procedure at once; PostMessageW queues, PeekMessageW/DispatchMessageW deliver. */
#include <stdint.h>
#include <string.h>

typedef intptr_t (*WNDPROC)(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam);

typedef struct {
    void *hwnd;
    uint32_t message;
    uintptr_t wParam;
    intptr_t lParam;
    uint32_t time;
    int32_t x, y;
    uint32_t lPrivate;
} MSG;

#define MAX_WINDOWS 256
#define MAX_QUEUED 1024
#define GWLP_WNDPROC (-4)
#define PM_REMOVE 1

static struct { void *hwnd; WNDPROC proc; } windows[MAX_WINDOWS];
static MSG queue[MAX_QUEUED];
static int queued;

static int find(void *hwnd)
{
    for (int i = 0; i < MAX_WINDOWS; i++)
        if (hwnd && windows[i].hwnd == hwnd && windows[i].proc) return i;
    return -1;
}

intptr_t SetWindowLongPtrW(void *hwnd, int index, intptr_t value)
{
    if (index != GWLP_WNDPROC || !hwnd) return 0;
    int i = find(hwnd);
    if (i < 0) {
        for (i = 0; i < MAX_WINDOWS && windows[i].proc; i++) ;
        if (i == MAX_WINDOWS) return 0;
        windows[i].hwnd = hwnd;
        windows[i].proc = 0;
    }
    intptr_t previous = (intptr_t)windows[i].proc;
    windows[i].proc = (WNDPROC)value;
    if (!value) windows[i].hwnd = 0;
    return previous;
}

int IsWindow(void *hwnd)
{
    return find(hwnd) >= 0;
}

intptr_t SendMessageW(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    int i = find(hwnd);
    return i < 0 ? 0 : windows[i].proc(hwnd, msg, wParam, lParam);
}

int PostMessageW(void *hwnd, uint32_t msg, uintptr_t wParam, intptr_t lParam)
{
    if (find(hwnd) < 0 || queued == MAX_QUEUED) return 0;
    MSG m = { hwnd, msg, wParam, lParam, 0, 0, 0, 0 };
    queue[queued++] = m;
    return 1;
}

/* The first queued message for hwnd (any window when hwnd is null) within the filter range. */
int PeekMessageW(MSG *msg, void *hwnd, uint32_t filterMin, uint32_t filterMax, uint32_t removeMsg)
{
    for (int i = 0; i < queued; i++) {
        MSG *m = &queue[i];
        if (hwnd && m->hwnd != hwnd) continue;
        if ((filterMin || filterMax) && (m->message < filterMin || m->message > filterMax)) continue;
        *msg = *m;
        if (removeMsg & PM_REMOVE) {
            memmove(m, m + 1, (size_t)(queued - i - 1) * sizeof(MSG));
            queued--;
        }
        return 1;
    }
    return 0;
}

intptr_t DispatchMessageW(const MSG *msg)
{
    return SendMessageW(msg->hwnd, msg->message, msg->wParam, msg->lParam);
}
